namespace BPM{
	/// <summary>
	/// Represents a collection of ColumnInfo.
	/// </summary>
    public class GridColumnInfoCollection : BPMList<GridColumnInfo>, IPackableCollection
	{
        #region abstract member
        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected override string GetKey(GridColumnInfo value)
        {
            // A null item gets the empty key instead of raising, so all null entries share one
            // key.
            return value != null ? value.ColumnName : string.Empty;
        }
        #endregion

        #region IPackableCollection Members

        public virtual IPackableItem GetNewItem()
        {
            return new GridColumnInfo();
        }

        /// <summary>
        /// An item that is not a GridColumnInfo becomes null through the as cast and is added as
        /// null.
        /// </summary>
        public void InterAdd(IPackableItem value)
        {
            Add(value as GridColumnInfo);
        }
        #endregion

        public GridColumnInfoCollection() : base() { }
	}
}

/*
 * Stores table identities, each pairing a data source name with a table name and optionally a
 * repeatable-table flag. It answers membership either by table name alone or by the data source
 * and table pair. It can regroup its entries into one series per data source, and it can join them
 * into a single delimited string. GetNewItem and InterAdd let it be filled one item at a time
 * through the packable interfaces.
 */
using System;

namespace BPM
{
    /// <summary>
    /// 数据集合,用于存储数据表的身份标识.
    /// </summary>
    [Serializable]
    public class TableIdentityCollection : BPMList<TableIdentity>, IPackableCollection
    {
        #region Public Methods

        /// <summary>
        /// 新增一个成员.
        /// </summary>
        /// <param name="datasourceName">数据集名称.</param>
        /// <param name="tableName">表名称.</param>
        public void Add(string datasourceName,string tableName)
        {
            this.Add(new TableIdentity(datasourceName,tableName));
        }

        /// <summary>
        /// 新增一个成员.
        /// </summary>
        /// <param name="datasourceName">数据集名称.</param>
        /// <param name="tableName">表名称.</param>
        /// <param name="isRepeatableTable">是否是循环表.</param>
        public void Add(string datasourceName, string tableName, bool isRepeatableTable)
        {
            this.Add(new TableIdentity(datasourceName, tableName, isRepeatableTable));
        }

        /// <summary>
        /// 重写比较相同的方法.
        /// 比较两个对象是否存在相同的TableName.
        /// </summary>
        public override bool Contains(string tableName)
        {
            bool finded = false;

            foreach (TableIdentity tident in this)
            {
                // Names are matched with NameCompare.EquName rather than ==, and the loop stops at
                // the first hit. An empty collection therefore returns false.
                if (NameCompare.EquName(tident.TableName, tableName)==false)
                {
                    continue;
                }

                finded=true;

                break;
            }

            return finded;
        }

        /// <summary>
        /// 判断是否包含指定的数据集.
        /// </summary>
        /// <param name="datasourceName">数据集名称.</param>
        /// <param name="tableName">表名称.</param>
        public bool Contains(string datasourceName, string tableName)
        {
            // A temporary identity is built so that the list's own Contains overload for
            // TableIdentity decides the match, based on both names.
            return this.Contains(new TableIdentity(datasourceName,tableName));
        }

		/// <summary>
		/// 获取新的数据项.
		/// </summary>
        public virtual IPackableItem GetNewItem()
        {
            return new TableIdentity();
        }

        /// <summary>
        /// 获取对应的数据.
        /// </summary>
        public TableSeriesCollection GetSeries()
        {
            TableSeriesCollection res=new TableSeriesCollection();

            foreach (TableIdentity de in this)
            {
                // One series is reused for each data source name. For example, (A,t1), (B,t2) and
                // (A,t3) give series A holding t1 and t3, and series B holding t2.
                TableSeries tde = res.TryGetItem(de.DataSourceName);
                if (tde == null)
                {
                    tde = new TableSeries(de.DataSourceName);
                    res.Add(tde);
                }

                tde.TableNames.Add(de.TableName);
            }

            return res;
        }

        public void InterAdd(IPackableItem value)
        {
            // The as cast turns any value that is not a TableIdentity into null before Add is
            // called.
            this.Add(value as TableIdentity);
        }

        /// <summary>
        /// 转换为分割字符串(逗号分割或者其他方式分割).
        /// </summary>
        /// <param name="ch">分割用字符.</param>
        public string ToStringList(char ch)
        {
            string res; 

            // A null result means no item has been written yet, so the separator only goes between
            // items. With ',' and items x and y the result is "x,y", and an empty collection ends
            // as string.Empty.
            res = null;

            foreach (TableIdentity tname in this)
            {
                if (res != null)
                {
                    res = res + ch + tname.ToString();
                    continue;
                }

                res = tname.ToString();
            }

            if (res == null)
            {
                res = string.Empty;
            }

            return res;
        }

        #endregion
    }
}

using System;
namespace BPM
{
    #region 属性集

    /// <summary>
    /// 属性集。
    /// </summary>
    public class BPMPropertyCollection : BPMList<PropertyItem>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public BPMPropertyCollection()
        {
            // Set in the constructor so every new property collection starts with full generation
            // off; BPMList decides what that flag changes.
            this.UnGenerateFull = true;
        }
    }
    #endregion

    #region 日期集
    /// <summary>
    /// 一个日期集，包含一组日期
    /// </summary>
    public class BPMDateCollection : BPMList<DateTime>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public BPMDateCollection()
        {
            // Same setting as the property collection, so date collections also start with full
            // generation off.
            this.UnGenerateFull = true;
        }
    }
    #endregion
}

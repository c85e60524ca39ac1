namespace CAWSAnyWhereServer
{
    /// <summary>
    /// 时段内现象要素
    /// </summary>
    public struct OpernElement
    {
        /// <summary>
        /// 现象名称
        /// </summary>
        public string TempStrName;
        /// <summary>
        /// 网格水平X方向格点数（在网格为ewxsn时，保存纬向格点数量）
        /// </summary>
        public int TempOpernX;
        /// <summary>
        /// 网格纵向Y方向格点数（在网格为ewxsn时，保存经向格点数量）
        /// </summary>
        public int TempOpernY;
        /// <summary>
        /// X方向最大经度（在网格为ewxsn时，保存纬向最大纬度）
        /// </summary>
        public float TempOpernX_Max;
        /// <summary>
        /// Y方向最大纬度(在网格为ewxsn时，保存经向最大经度)
        /// </summary>
        public float TempOpernY_Max;
        /// <summary>
        /// X方向最小经度（在网格为ewxsn时，保存纬向最小纬度）
        /// </summary>
        public float TempOpernX_Min;
        /// <summary>
        /// Y方向最小纬度（在网格为ewxsn时，保存经向最小经度）
        /// </summary>
        public float TempOpernY_Min;
        /// <summary>
        /// 网格要素最大值
        /// </summary>
        public float TempOpernMaxValue;
        /// <summary>
        /// 网格要素最小值
        /// </summary>
        public float TempOpernMinValue;
        /// <summary>
        /// 某个时段的网格要素值
        /// </summary>
        public float[,] TempOpernValue;
    }
}

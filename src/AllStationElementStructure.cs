/*
 * Two structs with identical fields each pair an element name with its value, both held as
 * strings.
 */
namespace CAWSAnyWhereServer
{
    /// <summary>
    /// 时段要素数据(保存每个测站的要素值)
    /// </summary>
    public struct AllStationElement
    {
        public string ElementName;
        public string ElementValue;
    }
    /// <summary>
    /// Same fields as AllStationElement, yet a separate type, so neither converts implicitly to the
    /// other.
    /// </summary>
    public struct Element
    {
        public string ElementName;
        public string ElementValue;
    }
}

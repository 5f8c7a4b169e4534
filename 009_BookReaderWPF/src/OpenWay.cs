/*
 * Defines four named enum values, numbered zero through three in declaration order.
 */
namespace BookReader.WPF
{
    public enum OpenWay
    {
        数字教材,
        教学应用,
        备课中心,
        资源中心
    }
}

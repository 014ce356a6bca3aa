/*
 * The item kinds; Form1's type box uses five of the eight.
 */
namespace Ralvotia
{
    /// <summary>
    /// 下载类型
    /// </summary>
    public enum DownType
    {
        音乐,
        MTV,
        电视剧,
        电影,
        电子书,
        学习资料,
        图片,
        游戏
    }
}

using System.IO;
using System.Media;
using System.Windows.Forms;

namespace Ralvotia
{
    /// <summary>
    /// 播放程序目录下 sound\ 中的提示音
    /// </summary>
    public class PlaySound
    {
        public void Play(string name)
        {
            // The copy thread calls this, so a missing file or a failed play is ignored.
            try
            {
                SoundPlayer player = new SoundPlayer(Path.Combine(Path.Combine(Application.StartupPath, "sound"), name + ".wav"));
                player.Play();
            }
            catch
            {
            }
        }
    }
}

// Stand-in for Easy Movie Texture's single-instance video player (MediaPlayerCtrlSingle), which
// the menu uses for its clips: the same plain player as MediaPlayerCtrl.
public class MediaPlayerCtrlSingle : MediaPlayerCtrl
{
}

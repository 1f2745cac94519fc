// Stand-in for android.view.Surface and the GL drawing onto it (a renderer): a raw frame, one byte a pixel.
namespace Android.Views;

public class Surface : Java.Lang.Object
{
}

/*
 * Callback raised when a click-to-call video did not help, passing its tipologia.
 */
namespace Altelio.Fragments.ClickToCall { 
    public interface IC2cVideoPlayerListener {
        void OnVideoNotUsefull(string tipologia);
    }
}

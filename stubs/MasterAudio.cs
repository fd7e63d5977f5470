// Stand-in for Master Audio, a bought engine asset: only the type that the scripts name.
namespace DarkTonic.MasterAudio
{
    public class AudioEventGroup
    {
    }
}

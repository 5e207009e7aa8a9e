// Stand-in for the audio plug-in's namespace DarkTonic.MasterAudio: Build.cs imports it and calls nothing in it.
namespace DarkTonic.MasterAudio
{
    public class MasterAudio { }
}

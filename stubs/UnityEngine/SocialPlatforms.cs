// Stand-in for the engine's UnityEngine.SocialPlatforms namespace, which inCamp2 imports and calls nothing in.
namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform { }
}

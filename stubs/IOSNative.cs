// Stand-in for the iOS Native plug-in: the rate kit's namespace, which the game imports and calls nothing of.
namespace SA.IOSNative.AppRateKit
{
}

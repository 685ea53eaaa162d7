// Stand-in for the in-app review plugin's namespace, which the game imports and does not call.
namespace It.Unity.InAppReview
{
}

// Stand-in for the Prime31 TransitionKit scene-transition plug-in: the game only names its
// namespace in a using directive.
namespace Prime31.TransitionKit
{
}

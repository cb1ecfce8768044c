// Stand-in for the InspectorGadgets editor plug-in: the game only names its attributes namespace
// in a using directive.
namespace InspectorGadgets.Attributes
{
}

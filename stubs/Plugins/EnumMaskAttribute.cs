// Stand-in for the inspector plug-in's [EnumMask] attribute: in the editor it draws an enum field
// as a mask of its flags. Inspector only, no behaviour at run time.
using System;

[AttributeUsage(AttributeTargets.Field)]
public class EnumMaskAttribute : Attribute
{
}

// Stand-in for the inspector plug-in's [NoPlayConstField] attribute: in the editor it locks the
// field while the game plays. Inspector only, no behaviour at run time.
using System;

[AttributeUsage(AttributeTargets.Field)]
public class NoPlayConstFieldAttribute : Attribute
{
}

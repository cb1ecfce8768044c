// Stand-in for the inspector plug-in's [EnumMaskLong(typeof(E))] attribute: in the editor it draws
// a long field as a mask of E's values. Inspector only, no behaviour at run time.
using System;

[AttributeUsage(AttributeTargets.Field)]
public class EnumMaskLongAttribute : Attribute
{
	private Type mEnumType;

	public EnumMaskLongAttribute(Type enumType)
	{
		mEnumType = enumType;
	}
}

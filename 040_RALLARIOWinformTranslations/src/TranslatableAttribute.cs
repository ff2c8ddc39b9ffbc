/*
 * Marker attribute, allowed on fields only, that carries no data.
 */
namespace RALLARIO.Winform.Translations
{
	using System;

    [AttributeUsage(AttributeTargets.Field)]
	public class TranslatableAttribute : Attribute
	{
        public TranslatableAttribute()
		{
		}
	}
}

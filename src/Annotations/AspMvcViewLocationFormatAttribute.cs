using System;
using System.Diagnostics.CodeAnalysis;

// ReSharper disable CheckNamespace

namespace TVGameLauncherGUI.Annotations
{
	/// <summary>
	/// ASP.NET MVC attribute.
	/// <para>Allows disabling inspections for MVC views within a module unless
	/// they are compiled into module assembly. Use this for dynamic
	/// app publishers that compile MVC views to assemblies.</para>
	/// <para>If the attribute is not defined, the defaults are used.</para>
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	[SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments")]
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mvc")]
	public sealed class AspMvcViewLocationFormatAttribute : Attribute
	{
		/// <summary>
		/// Several formats may be declared on one assembly. Each format lives only in the
		/// attribute's metadata, so there is no property to read it back.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "format")]
		public AspMvcViewLocationFormatAttribute(string format)
		{
		}
	}
}

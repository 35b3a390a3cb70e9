using System;

namespace TVGameLauncherGUI.Annotations
{
	/// <summary>
	/// When applied to a target attribute, specifies a requirement for any type which is marked with
	/// the target attribute to implement or inherit specific type or types
	/// </summary>
	/// <example><code>
	/// [BaseTypeRequired(typeof(IComponent)] // Specify requirement
	/// public class ComponentAttribute : Attribute
	/// {}
	/// 
	/// [Component] // ComponentAttribute requires implementing IComponent interface
	/// public class MyComponent : IComponent
	/// {}
	/// </code></example>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	[BaseTypeRequired(typeof(Attribute))]
	public sealed class BaseTypeRequiredAttribute : Attribute
	{
		/// <summary>
		/// Returns the type specified by the requirement
		/// </summary>
		[NotNull]
		public Type BaseType { get; private set; }

		/// <summary>
		/// Initializes the attribute specifying the base type any target should be inherited from
		/// </summary>
		/// <param name="baseType">The required base type. If an attribute with this attribute
		/// is a generic type definition, any implementing type may use any type argument</param>
		public BaseTypeRequiredAttribute([NotNull] Type baseType)
		{
			// This attribute carries BaseTypeRequired(typeof(Attribute)) itself, so it may only be
			// placed on attribute classes. Because AllowMultiple is true, several required base
			// types can stack on one attribute class.
			BaseType = baseType;
		}
	}
}

// Stand-in for the IoC framework's injection attributes: [Inject] marks a property or field that the
// injector fills, [PostConstruct] a method it calls once injection is done. Global namespace, as callers
// use them without a using.
using System;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
public class InjectAttribute : Attribute
{
	public InjectAttribute() { }

	/// <summary>Injects the binding made with ToName(pName).</summary>
	public InjectAttribute(object pName) { name = pName; }

	public object name { get; private set; }
}

[AttributeUsage(AttributeTargets.Method, Inherited = true)]
public class PostConstructAttribute : Attribute
{
}

// Stand-in for the IoC framework's injection attributes: [Inject] marks a property or field that the
// injector fills, [PostConstruct] a method it calls once injection is done. Global namespace, as callers
// use them without a using.
using System;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
public class InjectAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Method, Inherited = true)]
public class PostConstructAttribute : Attribute
{
}

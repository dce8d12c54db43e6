/*
 * Data-free marker attribute allowed on fields and properties.
 */
using System;

namespace QuabeTo.CommandSystem.Attributes {
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class NodeConnectionAttribute : Attribute {}
}

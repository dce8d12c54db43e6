/*
 * Defines a factory that builds a Unity GameObject for a stage identifier.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.Combat.Factories
{
 public interface IStageFactory
 {
   GameObject Create(string stageId);
 }
}

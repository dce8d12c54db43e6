/*
 * Describes one named shader property; it has a field for each value kind, and PropertyType names
 * which kind the setting carries.
 */
using System;
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.DataStructures
{
 public enum EShaderPropertyType
 {
   Color,
   Float,
   Vector
 }

 [Serializable]
 public struct ShaderPropertySetting
 {
   public string PropertyName;
   public EShaderPropertyType PropertyType;
   public Color ColorValue;
   public float FloatValue;
   public Vector4 VectorValue;
 }
}

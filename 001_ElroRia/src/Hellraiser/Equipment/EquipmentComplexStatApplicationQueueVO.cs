/*
 * Plain holder grouping an actor controller, an equipment item and a skill description.
 */
namespace ElroRia.Hellraiser.Equipment
{
  public class EquipmentComplexStatApplicationQueueVO
  {
    public Actors.Common.Controllers.ActorController actor;
    public EquipmentItemVO equipmentItem;
    public SkillSystem.SkillDescription description;
  }
}

/*
 * Names coroutine groups, with DEFAULT at zero as the implicit value.
 */
namespace ElroRia.Hellraiser.Helpers.Utils
{
 public enum ECoroutineGroup
 {
   DEFAULT,
   COMBAT,
   FILE_LOADING,
   QUEST_NOTIFICATIONS,
   SERVER_NOTIFICATIONS,
   COLLECTION_MAP,
   EQUIPMENT_UI,
   LEBA_THREAD,
 }
}

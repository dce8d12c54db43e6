/*
 * Defines a model that takes replacement data of type T through UpdateData.
 */
namespace ElroRia.Hellraiser.BalancingData.Models
{
 public interface IBalancingModel<T>
 {
   void UpdateData(T newData);
 }
}

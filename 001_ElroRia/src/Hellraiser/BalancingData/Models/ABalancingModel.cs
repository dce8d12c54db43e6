/*
 * Base for models fed with the generated balancing data, where UpdateData stores the new data and
 * then lets the subclass process it.
 */
using ElroRia.Hellraiser.BalancingData.Models.Generated;

namespace ElroRia.Hellraiser.BalancingData.Models
{
    using BalancingData = global::ElroRia.Hellraiser.BalancingData.Models.Generated.BalancingData;

    public abstract class ABalancingModel : IBalancingModel<BalancingData>
    {
        protected BalancingData data;

        protected abstract void ProcessNewData ();


        protected ABalancingModel ()
        {
        }

        public void UpdateData (BalancingData newData)
        {
            // data is assigned before ProcessNewData runs, so subclasses read the new data from
            // this field.
            data = newData;
            ProcessNewData ();
        }
    }
}

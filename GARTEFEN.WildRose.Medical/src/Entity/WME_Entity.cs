/*
 * Base type that returns entity values as strings keyed by an integer id.
 */
namespace GARTEFEN.WildRose.Medical.Entity
{
    public abstract class WME_Entity
    {
        public abstract string GetValue(int valueId);
        /// <summary>
        /// By default the index is ignored and the call falls through to GetValue with the same id.
        /// </summary>
        public virtual string GetValueEx(int valueId, int index)
        {
            return GetValue(valueId);
        }
    }
}

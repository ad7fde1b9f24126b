/*
 * Memberless abstract base for the CDA classes; only subclasses can be constructed.
 */
namespace GARTEFEN.WildRose.CDA.Class;

public abstract class CDA_Base
{
    protected CDA_Base()
    {
    }
}

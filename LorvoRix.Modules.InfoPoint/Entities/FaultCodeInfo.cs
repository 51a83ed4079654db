/*
 * Subtype of LogbookInfo that adds no members beyond an empty constructor.
 */
namespace LorvoRix.Modules.InfoPoint.Entities
{
    public class FaultCodeInfo : LogbookInfo
    {
        public FaultCodeInfo()
        { }
    }
}

/*
 * Pairs a symbol with a text description and a severity, using plain auto-properties that do no
 * validation.
 */
using LorvoRix.Common;
namespace LorvoRix.Modules.Target.EvtaVex.Entities
{
	internal class ConfigurationFault
	{
		public Symbol Symbol
		{
			get;
			set;
		}
		public string Description
		{
			get;
			set;
		}
		public ConfigurationFaultSeverity Severity
		{
			get;
			set;
		}
	}
}

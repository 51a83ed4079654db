/*
 * Exposes one float Symbol through a data-contract property; the constructor fixes Name,
 * InitFuncList appends one lazy accessor after the base ones, and ToString reports the symbol's
 * name and value.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
  [KnownType(typeof (CurveFuelLimitItem))]
  [DataContract]
  public class CurveFuelLimitItem : Item
  {
    private Symbol<float> _curveFuelLimit;

    public CurveFuelLimitItem()
    {
      this.Name = "CurveFuelLimitItem";
    }

    public override void InitFuncList()
    {
      base.InitFuncList();
      // Because the lambda reads the property when called, a symbol set after InitFuncList is the
      // one returned.
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.CurveFuelLimit));
    }

    [DataMember]
    public Symbol<float> CurveFuelLimit
    {
      get
      {
        return this._curveFuelLimit;
      }
      set
      {
        this._curveFuelLimit = value;
      }
    }

    /// <summary>
    /// Reports empty values if CurveFuelLimit has not been set.
    /// </summary>
    public override string ToString()
    {
      // With a symbol named F holding 12.5 the text is Name=F, Value=12.5; the decimal separator
      // follows the current culture.
      return string.Format("Name={0}, Value={1}", (object) this._curveFuelLimit?.Name, (object) this._curveFuelLimit?.Value);
    }
  }
}

/*
 * Wraps one float Symbol as a serializable item: the constructor only names it, InitFuncList adds
 * one accessor after whatever the base class registers, and ToString shows the symbol's name and
 * value.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
  [DataContract]
  [KnownType(typeof (CurveBoostLimitItem))]
  public class CurveBoostLimitItem : Item
  {
    private Symbol<float> _curveBoostLimit;

    public CurveBoostLimitItem()
    {
      this.Name = "CurveBoostLimitItem";
    }

    public override void InitFuncList()
    {
      base.InitFuncList();
      // The property is read on every invocation rather than captured here, so reassigning
      // CurveBoostLimit later needs no rebuild.
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.CurveBoostLimit));
    }

    [DataMember]
    public Symbol<float> CurveBoostLimit
    {
      get
      {
        return this._curveBoostLimit;
      }
      set
      {
        this._curveBoostLimit = value;
      }
    }

    /// <summary>
    /// Reports empty values if CurveBoostLimit has not been set.
    /// </summary>
    public override string ToString()
    {
      // A symbol named C holding 40 yields Name=C, Value=40, using current-culture number
      // formatting.
      return string.Format("Name={0}, Value={1}", (object) this._curveBoostLimit?.Name, (object) this._curveBoostLimit?.Value);
    }
  }
}

/*
 * Wraps a single float Symbol as a data-contract item; the constructor sets Name, InitFuncList
 * adds one accessor after the base ones, and ToString prints the symbol's name and value.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
  [DataContract]
  [KnownType(typeof (FuelLimitEngSpeedItem))]
  public class FuelLimitEngSpeedItem : Item
  {
    private Symbol<float> _fuelLimitEngSpeed;

    public FuelLimitEngSpeedItem()
    {
      this.Name = "FuelLimitEngSpeedItem";
    }

    public override void InitFuncList()
    {
      base.InitFuncList();
      // The accessor reads FuelLimitEngSpeed on each call instead of capturing the current symbol,
      // so later reassignment is visible.
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.FuelLimitEngSpeed));
    }

    [DataMember]
    public Symbol<float> FuelLimitEngSpeed
    {
      get
      {
        return this._fuelLimitEngSpeed;
      }
      set
      {
        this._fuelLimitEngSpeed = value;
      }
    }

    /// <summary>
    /// Reports empty values if FuelLimitEngSpeed has not been set.
    /// </summary>
    public override string ToString()
    {
      // A symbol named S holding 1800 produces Name=S, Value=1800, formatted with the current
      // culture.
      return string.Format("Name={0}, Value={1}", (object) this._fuelLimitEngSpeed?.Name, (object) this._fuelLimitEngSpeed?.Value);
    }
  }
}

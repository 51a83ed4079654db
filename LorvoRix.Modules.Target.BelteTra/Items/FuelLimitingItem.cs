/*
 * Bundles six fuel-limit symbols as serializable properties: two mode bytes, three float limits
 * and a ushort time. Normal construction only sets Name. Under DataContractSerializer the
 * constructor is skipped; OnDeserializing runs DeviceSetup.setupFuelLimitingSymbols, marks the
 * enumerated symbols unsafe and clears SymbolFuncList before any member value arrives.
 * InitFuncList appends six property-reading accessors after the base entries.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Modules.Target.BelteTra.Configuration;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
  [DataContract]
  [KnownType(typeof (FuelLimitingItem))]
  public class FuelLimitingItem : Item
  {
    private Symbol<byte> _runFuelLimitMode;
    private Symbol<byte> _boostFuelLimitMode;
    private Symbol<float> _maxFuelLimit;
    private Symbol<float> _transientFuelLimit;
    private Symbol<float> _steadyStateFuelLimit;
    private Symbol<ushort> _transientFuelLimitTime;

    /// <summary>
    /// Runs before any data member is read, so stream values replace the setup values for members
    /// that are present and leave the setup values for members that are absent.
    /// </summary>
    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
      DeviceSetup.setupFuelLimitingSymbols(this);
      // Only the symbols enumerated now are flagged; symbols the serializer assigns afterwards
      // through the setters are not touched by this loop.
      foreach (Symbol symbol in this)
        symbol.IsUnsafe = true;
      this.SymbolFuncList = (System.Collections.Generic.List<Func<Symbol>>) null;
    }

    public FuelLimitingItem()
    {
      this.Name = "FuelLimitingItem";
    }

    public override void InitFuncList()
    {
      base.InitFuncList();
      // Accessors follow the field order (modes, then limits, then time), not the property
      // declaration order, and each reads its property when invoked.
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.RunFuelLimitMode));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.BoostFuelLimitMode));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.MaxFuelLimit));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.TransientFuelLimit));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.SteadyStateFuelLimit));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.TransientFuelLimitTime));
    }

    [DataMember]
    public Symbol<float> MaxFuelLimit
    {
      get
      {
        return this._maxFuelLimit;
      }
      set
      {
        this._maxFuelLimit = value;
      }
    }

    [DataMember]
    public Symbol<float> TransientFuelLimit
    {
      get
      {
        return this._transientFuelLimit;
      }
      set
      {
        this._transientFuelLimit = value;
      }
    }

    [DataMember]
    public Symbol<float> SteadyStateFuelLimit
    {
      get
      {
        return this._steadyStateFuelLimit;
      }
      set
      {
        this._steadyStateFuelLimit = value;
      }
    }

    [DataMember]
    public Symbol<byte> RunFuelLimitMode
    {
      get
      {
        return this._runFuelLimitMode;
      }
      set
      {
        this._runFuelLimitMode = value;
      }
    }

    [DataMember]
    public Symbol<byte> BoostFuelLimitMode
    {
      get
      {
        return this._boostFuelLimitMode;
      }
      set
      {
        this._boostFuelLimitMode = value;
      }
    }

    [DataMember]
    public Symbol<ushort> TransientFuelLimitTime
    {
      get
      {
        return this._transientFuelLimitTime;
      }
      set
      {
        this._transientFuelLimitTime = value;
      }
    }
  }
}

/*
 * Groups the dynamics settings as serializable symbols: a type byte, an alternate input byte, two
 * switch delays, two parallel gain sets (the second carrying a 2 suffix), two config bytes and two
 * common gains. Normal construction only sets Name. When DataContractSerializer rebuilds the
 * object the constructor is skipped, and OnDeserializing instead calls
 * DeviceSetup.setupDynamicsSymbols, flags the enumerated symbols unsafe and clears SymbolFuncList,
 * after which the serializer assigns the data members. InitFuncList exposes all twenty symbols as
 * lazy accessors appended after the base class's entries.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Modules.Target.BelteTra.Configuration;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
  [DataContract]
  [KnownType(typeof(DynamicsItem))]
  public class DynamicsItem : Item
  {
    /// <summary>
    /// No field is initialised here, so each stays null until setup, a setter or deserialization
    /// assigns it.
    /// </summary>
    private Symbol<byte> _dynamicsType;
    private Symbol<byte> _altDynamicsInput;
    private Symbol<float> _delaySw1To2;
    private Symbol<float> _delaySw2To1;
    /// <summary>
    /// Within each gain set the window is the only ushort; the other five members are float.
    /// </summary>
    private Symbol<ushort> _gainWindow;
    private Symbol<float> _integral;
    private Symbol<float> _derivative;
    private Symbol<float> _ratedGain;
    private Symbol<float> _gainRatio;
    private Symbol<float> _idleGain;
    private Symbol<ushort> _gainWindow2;
    private Symbol<float> _integral2;
    private Symbol<float> _derivative2;
    private Symbol<float> _ratedGain2;
    private Symbol<float> _gainRatio2;
    private Symbol<float> _idleGain2;

    /// <summary>
    /// These four sit outside the two gain sets and are also the last four accessors InitFuncList
    /// adds.
    /// </summary>
    private Symbol<byte> _dynamcis1Config;
    private Symbol<byte> _dynamcis2Config;
    private Symbol<float> _commonGain;
    private Symbol<float> _commonGain2;

    /// <summary>
    /// Runs before the serializer writes any data member, so values prepared here are replaced for
    /// members present in the stream and kept for members absent from it.
    /// </summary>
    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
      DeviceSetup.setupDynamicsSymbols(this);
      // Only symbols the item enumerates at this point, after setup, are flagged; a symbol the
      // serializer later installs through a setter is not reached by this loop.
      foreach (Symbol symbol in this)
        symbol.IsUnsafe = true;
      // Leaves SymbolFuncList null, and nothing in this class assigns it again, so it stays null
      // until other code does.
      this.SymbolFuncList = (System.Collections.Generic.List<Func<Symbol>>) null;
    }

    /// <summary>
    /// Used only for normal construction; DataContractSerializer bypasses constructors.
    /// </summary>
    public DynamicsItem()
    {
      this.Name = "DynamicsItem";
    }

    public override void InitFuncList()
    {
      // Base entries come first, then these twenty in the order written, which differs from the
      // field order: for example Integral and Derivative precede GainWindow.
      base.InitFuncList();
      // Each lambda reads its property when invoked, so replacing a symbol after this call is seen
      // without rebuilding the list; a property still null yields null.
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.DynamicsType));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.AltDynamicsInput));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.DelaySw1To2));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.DelaySw2To1));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.Integral));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.Derivative));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.GainWindow));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.GainRatio));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.RatedGain));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.IdleGain));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.Integral2));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.Derivative2));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.GainWindow2));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.GainRatio2));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.RatedGain2));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.IdleGain2));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.Dynamcis1Config));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.Dynamcis2Config));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.CommonGain));
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.CommonGain2));
    }

    /// <summary>
    /// Every property here is a plain get/set with no validation: null is accepted, and the
    /// serializer uses these setters to install deserialized symbols.
    /// </summary>
    [DataMember]
    public Symbol<float> CommonGain
    {
      get
      {
        return this._commonGain;
      }
      set
      {
        this._commonGain = value;
      }
    }

    [DataMember]
    public Symbol<float> CommonGain2
    {
      get
      {
        return this._commonGain2;
      }
      set
      {
        this._commonGain2 = value;
      }
    }

    [DataMember]
    public Symbol<byte> Dynamcis1Config
    {
      get
      {
        return this._dynamcis1Config;
      }
      set
      {
        this._dynamcis1Config = value;
      }
    }

    [DataMember]
    public Symbol<byte> Dynamcis2Config
    {
      get
      {
        return this._dynamcis2Config;
      }
      set
      {
        this._dynamcis2Config = value;
      }
    }

    [DataMember]
    public Symbol<float> Integral
    {
      get
      {
        return this._integral;
      }
      set
      {
        this._integral = value;
      }
    }

    [DataMember]
    public Symbol<float> Derivative
    {
      get
      {
        return this._derivative;
      }
      set
      {
        this._derivative = value;
      }
    }

    [DataMember]
    public Symbol<float> GainRatio
    {
      get
      {
        return this._gainRatio;
      }
      set
      {
        this._gainRatio = value;
      }
    }

    [DataMember]
    public Symbol<float> RatedGain
    {
      get
      {
        return this._ratedGain;
      }
      set
      {
        this._ratedGain = value;
      }
    }

    [DataMember]
    public Symbol<float> IdleGain
    {
      get
      {
        return this._idleGain;
      }
      set
      {
        this._idleGain = value;
      }
    }

    [DataMember]
    public Symbol<ushort> GainWindow
    {
      get
      {
        return this._gainWindow;
      }
      set
      {
        this._gainWindow = value;
      }
    }

    [DataMember]
    public Symbol<float> Integral2
    {
      get
      {
        return this._integral2;
      }
      set
      {
        this._integral2 = value;
      }
    }

    [DataMember]
    public Symbol<float> Derivative2
    {
      get
      {
        return this._derivative2;
      }
      set
      {
        this._derivative2 = value;
      }
    }

    [DataMember]
    public Symbol<float> GainRatio2
    {
      get
      {
        return this._gainRatio2;
      }
      set
      {
        this._gainRatio2 = value;
      }
    }

    [DataMember]
    public Symbol<float> RatedGain2
    {
      get
      {
        return this._ratedGain2;
      }
      set
      {
        this._ratedGain2 = value;
      }
    }

    [DataMember]
    public Symbol<float> IdleGain2
    {
      get
      {
        return this._idleGain2;
      }
      set
      {
        this._idleGain2 = value;
      }
    }

    [DataMember]
    public Symbol<ushort> GainWindow2
    {
      get
      {
        return this._gainWindow2;
      }
      set
      {
        this._gainWindow2 = value;
      }
    }

    [DataMember]
    public Symbol<byte> DynamicsType
    {
      get
      {
        return this._dynamicsType;
      }
      set
      {
        this._dynamicsType = value;
      }
    }

    [DataMember]
    public Symbol<float> DelaySw1To2
    {
      get
      {
        return this._delaySw1To2;
      }
      set
      {
        this._delaySw1To2 = value;
      }
    }

    [DataMember]
    public Symbol<float> DelaySw2To1
    {
      get
      {
        return this._delaySw2To1;
      }
      set
      {
        this._delaySw2To1 = value;
      }
    }

    [DataMember]
    public Symbol<byte> AltDynamicsInput
    {
      get
      {
        return this._altDynamicsInput;
      }
      set
      {
        this._altDynamicsInput = value;
      }
    }
  }
}

/*
 * Holds one float Symbol as a data-contract item: the constructor sets Name, InitFuncList appends
 * a single accessor after the base entries, and ToString prints the symbol's name and value.
 */
using System;
using System.Runtime.Serialization;
using LorvoRix.Common;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
  [KnownType(typeof (BoostAnalogInItem))]
  [DataContract]
  public class BoostAnalogInItem : Item
  {
    private Symbol<float> _boostAnalogIn;

    public BoostAnalogInItem()
    {
      this.Name = "BoostAnalogInItem";
    }

    public override void InitFuncList()
    {
      base.InitFuncList();
      // The lambda reads the property each time it is invoked, so a symbol assigned after this
      // call is still returned.
      this.SymbolFuncList.Add((Func<Symbol>) (() => (Symbol) this.BoostAnalogIn));
    }

    [DataMember]
    public Symbol<float> BoostAnalogIn
    {
      get
      {
        return this._boostAnalogIn;
      }
      set
      {
        this._boostAnalogIn = value;
      }
    }

    /// <summary>
    /// Reports empty values if BoostAnalogIn has not been set.
    /// </summary>
    public override string ToString()
    {
      // A symbol named B holding 2.5 gives Name=B, Value=2.5, with the float formatted in the
      // current culture.
      return string.Format("Name={0}, Value={1}", (object) this._boostAnalogIn?.Name, (object) this._boostAnalogIn?.Value);
    }
  }
}

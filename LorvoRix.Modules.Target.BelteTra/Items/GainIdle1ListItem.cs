/*
 * Keeps a list of GainIdle1Item and flattens their symbols into SymbolFuncList; the constructor,
 * or OnDeserializing when deserialization skips the constructor, creates the empty list, and in
 * the latter case this happens before setup runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Modules.Target.BelteTra.Configuration;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
  [DataContract]
  public class GainIdle1ListItem : Item
  {
    private List<GainIdle1Item> _gainIdle1Items;

    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
      this._gainIdle1Items = new List<GainIdle1Item>();
      DeviceSetup.setupGainIdle1ListItem(this);
      foreach (Symbol symbol in this)
        symbol.IsUnsafe = true;
      this.SymbolFuncList = (List<Func<Symbol>>) null;
    }

    public GainIdle1ListItem()
    {
      this._gainIdle1Items = new List<GainIdle1Item>();
      this.Name = "GainIdle1ListItem";
    }

    public override void InitFuncList()
    {
      base.InitFuncList();
      // A null list, possible through the setter or the stream, adds nothing beyond the base
      // entries.
      if (this.GainIdle1Items == null)
        return;
      foreach (GainIdle1Item gainIdle1Item in this.GainIdle1Items)
      {
        foreach (Symbol symbol in gainIdle1Item)
        {
          // Each accessor holds the symbol as it is at this call, so later changes to the list are
          // not seen; two entries with three symbols each append six accessors.
          Symbol current = symbol;
          this.SymbolFuncList.Add((Func<Symbol>) (() => current));
        }
      }
    }

    [DataMember]
    public List<GainIdle1Item> GainIdle1Items
    {
      get
      {
        return this._gainIdle1Items;
      }
      set
      {
        this._gainIdle1Items = value;
      }
    }
  }
}

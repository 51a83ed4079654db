/*
 * Keeps a list of GainRated2Item and flattens every entry's symbols into SymbolFuncList. The list
 * is created empty by the constructor, or by OnDeserializing ahead of DeviceSetup when
 * deserialization skips the constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Modules.Target.BelteTra.Configuration;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
  [DataContract]
  public class GainRated2ListItem : Item
  {
    private List<GainRated2Item> _gainRated2Items;

    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
      this._gainRated2Items = new List<GainRated2Item>();
      DeviceSetup.setupGainRated2ListItem(this);
      foreach (Symbol symbol in this)
        symbol.IsUnsafe = true;
      this.SymbolFuncList = (List<Func<Symbol>>) null;
    }

    public GainRated2ListItem()
    {
      this._gainRated2Items = new List<GainRated2Item>();
      this.Name = "GainRated2ListItem";
    }

    public override void InitFuncList()
    {
      base.InitFuncList();
      // If the setter or the stream has left the list null, nothing is added beyond the base
      // entries.
      if (this.GainRated2Items == null)
        return;
      foreach (GainRated2Item gainRated2Item in this.GainRated2Items)
      {
        foreach (Symbol symbol in gainRated2Item)
        {
          // The symbol is fixed at this call, so entries added or replaced later are not
          // reflected; two entries holding three symbols each add six accessors.
          Symbol current = symbol;
          this.SymbolFuncList.Add((Func<Symbol>) (() => current));
        }
      }
    }

    [DataMember]
    public List<GainRated2Item> GainRated2Items
    {
      get
      {
        return this._gainRated2Items;
      }
      set
      {
        this._gainRated2Items = value;
      }
    }
  }
}

/*
 * Keeps a list of GainRated1Item and flattens their symbols into SymbolFuncList. The empty list
 * comes from the constructor, or from OnDeserializing before setup runs when the serializer skips
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Modules.Target.BelteTra.Configuration;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
  [DataContract]
  public class GainRated1ListItem : Item
  {
    private List<GainRated1Item> _gainRated1Items;

    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
      this._gainRated1Items = new List<GainRated1Item>();
      DeviceSetup.setupGainRated1ListItem(this);
      foreach (Symbol symbol in this)
        symbol.IsUnsafe = true;
      this.SymbolFuncList = (List<Func<Symbol>>) null;
    }

    public GainRated1ListItem()
    {
      this._gainRated1Items = new List<GainRated1Item>();
      this.Name = "GainRated1ListItem";
    }

    public override void InitFuncList()
    {
      base.InitFuncList();
      // A null list, reachable through the setter or the stream, leaves only the base entries.
      if (this.GainRated1Items == null)
        return;
      foreach (GainRated1Item gainRated1Item in this.GainRated1Items)
      {
        foreach (Symbol symbol in gainRated1Item)
        {
          // Each accessor returns the symbol captured here, not a live lookup, so later list edits
          // go unseen; two entries with three symbols each append six accessors.
          Symbol current = symbol;
          this.SymbolFuncList.Add((Func<Symbol>) (() => current));
        }
      }
    }

    [DataMember]
    public List<GainRated1Item> GainRated1Items
    {
      get
      {
        return this._gainRated1Items;
      }
      set
      {
        this._gainRated1Items = value;
      }
    }
  }
}

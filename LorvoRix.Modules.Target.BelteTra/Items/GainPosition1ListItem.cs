/*
 * Holds a list of GainPosition1Item and flattens each entry's symbols into SymbolFuncList. The
 * list starts empty from the constructor, or, during deserialization where the constructor is
 * skipped, from OnDeserializing just before DeviceSetup.setupGainPosition1List runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Modules.Target.BelteTra.Configuration;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
  [DataContract]
  public class GainPosition1ListItem : Item
  {
    private List<GainPosition1Item> _gainPosition1Items;

    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
      this._gainPosition1Items = new List<GainPosition1Item>();
      DeviceSetup.setupGainPosition1List(this);
      foreach (Symbol symbol in this)
        symbol.IsUnsafe = true;
      this.SymbolFuncList = (List<Func<Symbol>>) null;
    }

    public GainPosition1ListItem()
    {
      this._gainPosition1Items = new List<GainPosition1Item>();
      this.Name = "GainPosition1ListItem";
    }

    public override void InitFuncList()
    {
      base.InitFuncList();
      // A null list, possible through the setter or the stream, adds nothing beyond the base
      // entries.
      if (this.GainPosition1Items == null)
        return;
      foreach (GainPosition1Item gainPosition1Item in this.GainPosition1Items)
      {
        foreach (Symbol symbol in gainPosition1Item)
        {
          // Accessors hold the symbol captured at this call, so replacing entries afterwards
          // leaves them stale until InitFuncList runs again; two entries of three symbols give
          // six.
          Symbol current = symbol;
          this.SymbolFuncList.Add((Func<Symbol>) (() => current));
        }
      }
    }

    [DataMember]
    public List<GainPosition1Item> GainPosition1Items
    {
      get
      {
        return this._gainPosition1Items;
      }
      set
      {
        this._gainPosition1Items = value;
      }
    }
  }
}

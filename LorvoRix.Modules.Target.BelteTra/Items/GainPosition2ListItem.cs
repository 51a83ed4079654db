/*
 * Holds a list of GainPosition2Item and flattens the symbols of every entry into SymbolFuncList.
 * The list is created empty in the constructor, or in OnDeserializing, before
 * DeviceSetup.setupGainPosition2List runs, when deserialization bypasses the constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Modules.Target.BelteTra.Configuration;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
  [DataContract]
  public class GainPosition2ListItem : Item
  {
    private List<GainPosition2Item> _gainPosition2Items;

    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
      this._gainPosition2Items = new List<GainPosition2Item>();
      DeviceSetup.setupGainPosition2List(this);
      foreach (Symbol symbol in this)
        symbol.IsUnsafe = true;
      this.SymbolFuncList = (List<Func<Symbol>>) null;
    }

    public GainPosition2ListItem()
    {
      this._gainPosition2Items = new List<GainPosition2Item>();
      this.Name = "GainPosition2ListItem";
    }

    public override void InitFuncList()
    {
      base.InitFuncList();
      // With a null list, which the setter or the stream can produce, only the base entries are
      // registered.
      if (this.GainPosition2Items == null)
        return;
      foreach (GainPosition2Item gainPosition2Item in this.GainPosition2Items)
      {
        foreach (Symbol symbol in gainPosition2Item)
        {
          // The captured symbol is fixed at this call, so list changes made later stay unseen
          // until InitFuncList runs again; two entries with three symbols each add six accessors.
          Symbol current = symbol;
          this.SymbolFuncList.Add((Func<Symbol>) (() => current));
        }
      }
    }

    [DataMember]
    public List<GainPosition2Item> GainPosition2Items
    {
      get
      {
        return this._gainPosition2Items;
      }
      set
      {
        this._gainPosition2Items = value;
      }
    }
  }
}

/*
 * Holds a list of GainIdle2Item and flattens every entry's symbols into SymbolFuncList. The list
 * is created empty by the constructor, or by OnDeserializing before DeviceSetup runs when the
 * serializer skips the constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LorvoRix.Common;
using LorvoRix.Modules.Target.BelteTra.Configuration;

namespace LorvoRix.Modules.Target.BelteTra.Items
{
  [DataContract]
  public class GainIdle2ListItem : Item
  {
    private List<GainIdle2Item> _gainIdle2Items;

    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
      this._gainIdle2Items = new List<GainIdle2Item>();
      DeviceSetup.setupGainIdle2ListItem(this);
      foreach (Symbol symbol in this)
        symbol.IsUnsafe = true;
      this.SymbolFuncList = (List<Func<Symbol>>) null;
    }

    public GainIdle2ListItem()
    {
      this._gainIdle2Items = new List<GainIdle2Item>();
      this.Name = "GainIdle2ListItem";
    }

    public override void InitFuncList()
    {
      base.InitFuncList();
      // If the setter or the stream leaves the list null, only the base entries remain.
      if (this.GainIdle2Items == null)
        return;
      foreach (GainIdle2Item gainIdle2Item in this.GainIdle2Items)
      {
        foreach (Symbol symbol in gainIdle2Item)
        {
          // The symbol is captured now, unlike property-reading accessors, so edits to the list
          // later are not seen; two entries of three symbols append six accessors.
          Symbol current = symbol;
          this.SymbolFuncList.Add((Func<Symbol>) (() => current));
        }
      }
    }

    [DataMember]
    public List<GainIdle2Item> GainIdle2Items
    {
      get
      {
        return this._gainIdle2Items;
      }
      set
      {
        this._gainIdle2Items = value;
      }
    }
  }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using LorvoRix.Common.Interfaces;

namespace LorvoRix.Common
{
    /// <summary>
    /// A group of symbols read and written together. Derived items list their symbols in
    /// InitFuncList; enumerating the item yields them.
    /// </summary>
    [DataContract]
    public class Item : IEnumerable<Symbol>, INotifyPropertyChanged
    {
        private string _name;
        private List<Func<Symbol>> _symbolFuncList;

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged("Name"); }
        }

        /// <summary>
        /// Getters of the item's symbols, built by InitFuncList on first enumeration.
        /// </summary>
        public List<Func<Symbol>> SymbolFuncList
        {
            get { return _symbolFuncList; }
            set { _symbolFuncList = value; }
        }

        /// <summary>
        /// Starts a new, empty list; overrides call this first and then add their symbols.
        /// </summary>
        public virtual void InitFuncList()
        {
            _symbolFuncList = new List<Func<Symbol>>();
        }

        /// <summary>
        /// Reads every symbol of the item from the device.
        /// </summary>
        public virtual void ReadItem(ICommunicationChannel channel)
        {
            foreach (Symbol symbol in this)
            {
                channel.Read(symbol);
            }
        }

        /// <summary>
        /// Writes every symbol of the item to the device.
        /// </summary>
        public virtual void WriteItem(ICommunicationChannel channel)
        {
            foreach (Symbol symbol in this)
            {
                channel.Write(symbol);
            }
        }

        /// <summary>
        /// Enumerates the item's symbols (as objects, so a foreach may name any element type).
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return Symbols().GetEnumerator();
        }

        IEnumerator<Symbol> IEnumerable<Symbol>.GetEnumerator()
        {
            return Symbols().GetEnumerator();
        }

        private IEnumerable<Symbol> Symbols()
        {
            if (_symbolFuncList == null)
            {
                InitFuncList();
            }
            foreach (Func<Symbol> symbolFunc in _symbolFuncList.ToArray())
            {
                Symbol symbol = symbolFunc();
                if (symbol != null)
                {
                    yield return symbol;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

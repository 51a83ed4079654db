using System;

namespace LorvoRix.Common.Exceptions
{
    /// <summary>
    /// A symbol, or a symbol of an item, is not known to the device.
    /// </summary>
    public class SymbolNotFoundException : Exception
    {
        public SymbolNotFoundException(string message, Symbol symbol)
            : base(message)
        {
            Symbol = symbol;
        }

        public SymbolNotFoundException(string message, Item item)
            : base(message)
        {
            Item = item;
        }

        public Symbol Symbol { get; private set; }

        public Item Item { get; private set; }
    }
}

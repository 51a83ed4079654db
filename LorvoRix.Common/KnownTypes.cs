using System;
using System.Collections.Generic;
using LorvoRix.Common.Configuration;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Items;

namespace LorvoRix.Common
{
    /// <summary>
    /// The types of this library that sites and target configurations hold under a base type
    /// (ports, protocols, configurations, generic items and symbols). The target modules add
    /// their own to the same list.
    /// </summary>
    public static class KnownTypes
    {
        public static List<Type> GetKnownTypes()
        {
            return new List<Type>
            {
                typeof(Site),
                typeof(Engine),
                typeof(Item),
                typeof(UsbPort),
                typeof(UartPort),
                typeof(NicPort),
                typeof(CanCcpProtocol),
                typeof(ModbusSerialProtocol),
                typeof(ModbusIpProtocol),
                typeof(MtaSmcSerialASCIIProtocol),
                typeof(SymbolConfiguration),
                typeof(ModbusSymbolConfiguration),
                typeof(CanCcpDeviceConfiguration),
                typeof(ModbusDeviceConfiguration),
                typeof(Symbol<int>),
                typeof(Symbol<byte>),
                typeof(Symbol<double>),
                typeof(Symbol<string>),
                typeof(ListSymbol<string>),
                typeof(MeasurementSymbol),
                typeof(CalibrationItem<int>),
                typeof(CalibrationItem<string>),
                typeof(SelectionItem),
                typeof(EngineTypeItem),
                typeof(SparkOutputChannelItem)
            };
        }
    }
}

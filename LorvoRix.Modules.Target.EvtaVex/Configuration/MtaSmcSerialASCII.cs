/*
 * Builds the name table for one device type. The constructor fills the dictionaries inherited from
 * CanCcpDeviceConfiguration with an A2L file path and a long list of logical item names. Each name
 * is mapped to a read symbol, a write symbol and a value format. Most read and write pairs share
 * an ending and differ only after the cfg or smc prefix, for example cfggvlh and cfgsvlh. Several
 * logical names point at the same target symbols. ConfigCreator builds one instance and saves it
 * under the key "EvtaVex" to SymbolConfiguration.xml, in a folder named after this type.
 */
using System.Runtime.Serialization;
using LorvoRix.Common.Entities;
using LorvoRix.Common.Configuration;

namespace LorvoRix.Modules.Target.EvtaVex.Configuration
{
    [DataContract]
    [KnownType(typeof(MtaSmcSerialASCII))]
    public class MtaSmcSerialASCII : CanCcpDeviceConfiguration
    {
        /// <summary>
        /// All setup runs here, so a new instance is complete without further calls. The three
        /// steps fill separate dictionaries.
        /// </summary>
        public MtaSmcSerialASCII()
        {
            setupDeviceDictionary();
            setupSymbolDictionary();
            setupFaultCodeDictionary();
        }

        private void setupDeviceDictionary()
        {
            // The only device entry is a relative A2L path with a backslash separator, the same
            // value CanCcp uses.
            DeviceDictionary.Add("a2lFileName", @"A2L\Target_EvtaVex.a2l");
        }

        /// <summary>
        /// Every key added here is distinct. An entry may have only a read name, only a write name,
        /// both, or neither, and the key is registered in every case. The format is one of Default,
        /// FloatingPoint or FloatingPoint_Array.
        /// </summary>
        private void setupSymbolDictionary()
        {
            // IsConfigurationMode has an empty read name and only a write symbol, like the command
            // entries further down.
            SymbolDictionary.Add("IsConfigurationMode", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "smccm", Format = SymbolConfiguration.FormatType.Default });
            // From here, most settings pair a cfgg read symbol with a cfgs write symbol of the
            // same ending, as with cfggci and cfgsci.
            SymbolDictionary.Add("SelectedLayer", new SymbolConfiguration { ReadTargetSymbolName = "cfggci", WriteTargetSymbolName = "cfgsci", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("SelectedCanProtocol", new SymbolConfiguration { ReadTargetSymbolName = "cfggcp", WriteTargetSymbolName = "cfgscp", Format = SymbolConfiguration.FormatType.Default });
            // CanCommAdress, NewCanCommAdress, the two RS485 address keys below and ResetIds all
            // write cfgsdid. A write through any of them lands on one target symbol, and the four
            // address keys all read the same cfggdid value.
            SymbolDictionary.Add("CanCommAdress", new SymbolConfiguration { ReadTargetSymbolName = "cfggdid", WriteTargetSymbolName = "cfgsdid", Format = SymbolConfiguration.FormatType.FloatingPoint });
            // The CAN and RS485 baud rates use different symbols, cfggbrc and cfggbrr, unlike the
            // shared address.
            SymbolDictionary.Add("CanCommBaudrate", new SymbolConfiguration { ReadTargetSymbolName = "cfggbrc", WriteTargetSymbolName = "cfgsbrc", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("NewCanCommAdress", new SymbolConfiguration { ReadTargetSymbolName = "cfggdid", WriteTargetSymbolName = "cfgsdid", Format = SymbolConfiguration.FormatType.FloatingPoint });

            SymbolDictionary.Add("SelectedRS485Protocol", new SymbolConfiguration { ReadTargetSymbolName = "cfggrp", WriteTargetSymbolName = "cfgsrp", Format = SymbolConfiguration.FormatType.Default });
            // RS485CommAdress reuses cfggdid/cfgsdid, while its protocol and baud rate have
            // symbols of their own.
            SymbolDictionary.Add("RS485CommAdress", new SymbolConfiguration { ReadTargetSymbolName = "cfggdid", WriteTargetSymbolName = "cfgsdid", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("RS485CommBaudrate", new SymbolConfiguration { ReadTargetSymbolName = "cfggbrr", WriteTargetSymbolName = "cfgsbrr", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("NewRS485CommAdress", new SymbolConfiguration { ReadTargetSymbolName = "cfggdid", WriteTargetSymbolName = "cfgsdid", Format = SymbolConfiguration.FormatType.FloatingPoint });

            // ControllingType through DI2PWMDir each have their own read/write pair with the
            // Default format.
            SymbolDictionary.Add("ControllingType", new SymbolConfiguration { ReadTargetSymbolName = "cfggtps", WriteTargetSymbolName = "cfgstps", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("IsCurrentControlling", new SymbolConfiguration { ReadTargetSymbolName = "cfggaim", WriteTargetSymbolName = "cfgsaim", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("SetPosInput", new SymbolConfiguration { ReadTargetSymbolName = "cfggam", WriteTargetSymbolName = "cfgsam", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("DI2PWMDir", new SymbolConfiguration { ReadTargetSymbolName = "cfggpdl", WriteTargetSymbolName = "cfgspdl", Format = SymbolConfiguration.FormatType.Default });
            // PWMType has both names empty, so the key exists with only a format set.
            SymbolDictionary.Add("PWMType", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.Default });
            // UpperVoltLimit and LowerVoltLimit have their own symbols. The four voltage warning
            // and error limits share cfggwlh/cfgswlh, cfggwll/cfgswll, cfggelh/cfgselh and
            // cfggell/cfgsell with the current limits further down.
            SymbolDictionary.Add("UpperVoltLimit", new SymbolConfiguration { ReadTargetSymbolName = "cfggvlh", WriteTargetSymbolName = "cfgsvlh", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("LowerVoltLimit", new SymbolConfiguration { ReadTargetSymbolName = "cfggvll", WriteTargetSymbolName = "cfgsvll", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("UpperVWarningLimit", new SymbolConfiguration { ReadTargetSymbolName = "cfggwlh", WriteTargetSymbolName = "cfgswlh", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("LowerVWarningLimit", new SymbolConfiguration { ReadTargetSymbolName = "cfggwll", WriteTargetSymbolName = "cfgswll", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("UpperVErrorLimit", new SymbolConfiguration { ReadTargetSymbolName = "cfggelh", WriteTargetSymbolName = "cfgselh", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("LowerVErrorLimit", new SymbolConfiguration { ReadTargetSymbolName = "cfggell", WriteTargetSymbolName = "cfgsell", Format = SymbolConfiguration.FormatType.FloatingPoint });

            SymbolDictionary.Add("Is420Controlling", new SymbolConfiguration { ReadTargetSymbolName = "cfggaicr", WriteTargetSymbolName = "cfgsaicr", Format = SymbolConfiguration.FormatType.Default });
            // These four current limits repeat the voltage warning and error symbols above. For
            // example, UpperCWarningLimit and UpperVWarningLimit both read cfggwlh and write
            // cfgswlh, so on the target they are one value, not two.
            SymbolDictionary.Add("UpperCWarningLimit", new SymbolConfiguration { ReadTargetSymbolName = "cfggwlh", WriteTargetSymbolName = "cfgswlh", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("LowerCWarningLimit", new SymbolConfiguration { ReadTargetSymbolName = "cfggwll", WriteTargetSymbolName = "cfgswll", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("UpperCErrorLimit", new SymbolConfiguration { ReadTargetSymbolName = "cfggelh", WriteTargetSymbolName = "cfgselh", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("LowerCErrorLimit", new SymbolConfiguration { ReadTargetSymbolName = "cfggell", WriteTargetSymbolName = "cfgsell", Format = SymbolConfiguration.FormatType.FloatingPoint });

            
            // StartSource, DI1RS and DebounceTime each have a distinct pair. Only DebounceTime
            // uses the floating-point format.
            SymbolDictionary.Add("StartSource", new SymbolConfiguration { ReadTargetSymbolName = "cfggss", WriteTargetSymbolName = "cfgsss", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("DI1RS", new SymbolConfiguration { ReadTargetSymbolName = "cfggsl", WriteTargetSymbolName = "cfgssl", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("DebounceTime", new SymbolConfiguration { ReadTargetSymbolName = "cfggdt", WriteTargetSymbolName = "cfgsdt", Format = SymbolConfiguration.FormatType.FloatingPoint });
            // Adds eleven keys, CurveValueArr[0] to CurveValueArr[10], by string concatenation.
            // For i = 3 the key is CurveValueArr[3]. All eleven map to the same cfggaic/cfgsaic
            // pair with the array format, so in this table the index appears only in the key.
            for (int i = 0; i < 11; i++)
            {
                SymbolDictionary.Add("CurveValueArr[" + i + "]", new SymbolConfiguration { ReadTargetSymbolName = "cfggaic", WriteTargetSymbolName = "cfgsaic", Format = SymbolConfiguration.FormatType.FloatingPoint_Array });
            }

            // The three digital outputs and the analog output type each get their own read/write
            // pair.
            SymbolDictionary.Add("DO1Error", new SymbolConfiguration { ReadTargetSymbolName = "cfggle", WriteTargetSymbolName = "cfgsle", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("DO2Warning", new SymbolConfiguration { ReadTargetSymbolName = "cfgglw", WriteTargetSymbolName = "cfgslw", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("DO3Ready", new SymbolConfiguration { ReadTargetSymbolName = "cfgglr", WriteTargetSymbolName = "cfgslr", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("AnalogOutType", new SymbolConfiguration { ReadTargetSymbolName = "cfggaom", WriteTargetSymbolName = "cfgsaom", Format = SymbolConfiguration.FormatType.Default });
            
            SymbolDictionary.Add("MotorSettMotion", new SymbolConfiguration { ReadTargetSymbolName = "cfggnc", WriteTargetSymbolName = "cfgsnc", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("MotorSettIdle", new SymbolConfiguration { ReadTargetSymbolName = "cfggrc", WriteTargetSymbolName = "cfgsrc", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("MSStepMode", new SymbolConfiguration { ReadTargetSymbolName = "cfggsm", WriteTargetSymbolName = "cfgssm", Format = SymbolConfiguration.FormatType.FloatingPoint });
            // MotorSpeed, MotorAcc and MotorSpeedAcc all map to cfggva/cfgsva, so the three keys
            // read and write one target symbol. The reference-run trio below does the same with
            // cfgghva/cfgshva.
            SymbolDictionary.Add("MotorSpeed", new SymbolConfiguration { ReadTargetSymbolName = "cfggva", WriteTargetSymbolName = "cfgsva", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("MotorAcc", new SymbolConfiguration { ReadTargetSymbolName = "cfggva", WriteTargetSymbolName = "cfgsva", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("MotorSpeedAcc", new SymbolConfiguration { ReadTargetSymbolName = "cfggva", WriteTargetSymbolName = "cfgsva", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("MSRevBacklash", new SymbolConfiguration { ReadTargetSymbolName = "cfggrbl", WriteTargetSymbolName = "cfgsrbl", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("InpFilterDeadRange", new SymbolConfiguration { ReadTargetSymbolName = "cfggdz", WriteTargetSymbolName = "cfgsdz", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("FilterType", new SymbolConfiguration { ReadTargetSymbolName = "cfggaif", WriteTargetSymbolName = "cfgsaif", Format = SymbolConfiguration.FormatType.Default });
            // LpFilterCF has both names empty, like PWMType, and only its format is set.
            SymbolDictionary.Add("LpFilterCF", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("AutoStart", new SymbolConfiguration { ReadTargetSymbolName = "cfggahm", WriteTargetSymbolName = "cfgsahm", Format = SymbolConfiguration.FormatType.Default });

            // DeviceProductID, DeviceSerialNumber, PNDevice and SNDevice carry no symbol names.
            // HWVersion, SWVersion and SNDriverCard have a read name and an empty write name.
            SymbolDictionary.Add("DeviceProductID", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("DeviceSerialNumber", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("HWVersion", new SymbolConfiguration { ReadTargetSymbolName = "cfgghv", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("SWVersion", new SymbolConfiguration { ReadTargetSymbolName = "cfggfv", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("SNDriverCard", new SymbolConfiguration { ReadTargetSymbolName = "cfggs", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            // EncType, PosFeedSource and StepMotorType return to full read/write pairs.
            SymbolDictionary.Add("EncType", new SymbolConfiguration { ReadTargetSymbolName = "cfggem", WriteTargetSymbolName = "cfgsem", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("PosFeedSource", new SymbolConfiguration { ReadTargetSymbolName = "cfggaos", WriteTargetSymbolName = "cfgsaos", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("PNDevice", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("SNDevice", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("StepMotorType", new SymbolConfiguration { ReadTargetSymbolName = "cfggmt", WriteTargetSymbolName = "cfgsmt", Format = SymbolConfiguration.FormatType.Default });

            // Every reference-run setting has both names. MaxTravelDistSteps uses its own
            // cfggms/cfgsms pair rather than the shared cfgghva.
            SymbolDictionary.Add("RefRunType", new SymbolConfiguration { ReadTargetSymbolName = "cfgghm", WriteTargetSymbolName = "cfgshm", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("RefRunDir", new SymbolConfiguration { ReadTargetSymbolName = "cfgghd", WriteTargetSymbolName = "cfgshd", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("MotorSpdRefRun", new SymbolConfiguration { ReadTargetSymbolName = "cfgghva", WriteTargetSymbolName = "cfgshva", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("MotorAccRefRun", new SymbolConfiguration { ReadTargetSymbolName = "cfgghva", WriteTargetSymbolName = "cfgshva", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("MotorSpeedAccRefRun", new SymbolConfiguration { ReadTargetSymbolName = "cfgghva", WriteTargetSymbolName = "cfgshva", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("MaxTravelDistSteps", new SymbolConfiguration { ReadTargetSymbolName = "cfggms", WriteTargetSymbolName = "cfgsms", Format = SymbolConfiguration.FormatType.FloatingPoint });

            // The command entries from Start to SetPositionWRelease have an empty read name and a
            // distinct smc write symbol. The exceptions are StartTestMode and MasterEnabled, which
            // have neither name.
            SymbolDictionary.Add("Start", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "smcs", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("StartWRefRun", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "smcsah", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("RefRun", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "smch", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("Stop", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "smcsp", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("StopMotion", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "smcsm", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("StartTestMode", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("Release", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "smcrtp", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("MasterEnabled", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("SetPosition", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "smcstpr", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("SetPositionWRelease", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "smcstp", Format = SymbolConfiguration.FormatType.FloatingPoint });

            // The positions and readings from here on have an smcg read symbol and an empty write
            // name. The four position keys each read a different symbol.
            SymbolDictionary.Add("TargetPosition", new SymbolConfiguration { ReadTargetSymbolName = "smcgrtp", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("ActualPosition", new SymbolConfiguration { ReadTargetSymbolName = "smcgep", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("ActualPositionMotorController", new SymbolConfiguration { ReadTargetSymbolName = "smcgp", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("TargetPositionUnreleased", new SymbolConfiguration { ReadTargetSymbolName = "smcgtp", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });

            // TestMode has neither name, while each status reading after it reads its own smcg
            // symbol.
            SymbolDictionary.Add("TestMode", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.Default });
            SymbolDictionary.Add("SupplyVoltage", new SymbolConfiguration { ReadTargetSymbolName = "smcgv", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("SupplyCurrent", new SymbolConfiguration { ReadTargetSymbolName = "smcgc", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("TemperatureOfPcb", new SymbolConfiguration { ReadTargetSymbolName = "smcgt", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("SystemMode", new SymbolConfiguration { ReadTargetSymbolName = "smcgsm", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("SystemStatus", new SymbolConfiguration { ReadTargetSymbolName = "smcgss", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("HomingStatus", new SymbolConfiguration { ReadTargetSymbolName = "smcghs", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("Warnings", new SymbolConfiguration { ReadTargetSymbolName = "smcgw", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });
            SymbolDictionary.Add("Errors", new SymbolConfiguration { ReadTargetSymbolName = "smcge", WriteTargetSymbolName = "", Format = SymbolConfiguration.FormatType.FloatingPoint });

            
            // ResetIds writes cfgsdid, the same symbol as the four address keys above, and has no
            // read name.
            SymbolDictionary.Add("ResetIds", new SymbolConfiguration { ReadTargetSymbolName = "", WriteTargetSymbolName = "cfgsdid", Format = SymbolConfiguration.FormatType.FloatingPoint });
            
         }

        /// <summary>
        /// Adds nothing, so this configuration registers no fault codes.
        /// </summary>
        private void setupFaultCodeDictionary()
        {
        }
    }
}

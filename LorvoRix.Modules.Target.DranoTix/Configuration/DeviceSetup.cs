/*
 * Builds a default DranoTixDevice in memory. Create makes the device from an id and an engine,
 * then runs a fixed sequence of static setup methods. Each method fills one item or list with
 * named symbols and their starting values. Scalar symbols are set by assignment. List entries are
 * appended to collections the device or item already holds, so those collections are the shared
 * state and each list setup should run once per device. Most per-cylinder lists get twelve entries
 * with 0-based titles, while the bitstream list gets eight entries with 1-based ids. Communication
 * is set up last, and its defaults are the first port and protocol in the device's lists.
 */
using LorvoRix.Common.Items;
using LorvoRix.Common.Validation;
using LorvoRix.Modules.Common.DranoTix.Items;
using LorvoRix.Modules.Target.DranoTix.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LorvoRix.Modules.Target.DranoTix.Configuration
{
    using Common = LorvoRix.Common;

    /// <summary>
    /// Has only static methods and no fields, so nothing carries over between calls; all state
    /// lives in the device and item objects the methods are given.
    /// </summary>
    public class DeviceSetup
    {
        /// <summary>
        /// Builds a device with its default symbol sets. Each list is filled once here; calling a
        /// setup method again on the same device appends a second set rather than replacing the
        /// first.
        /// </summary>
        public static DranoTixDevice Create(String id, LorvoRix.Common.Entities.Engine engine)
        {
            // The collections filled below are reached through this device's properties, so the
            // constructor must supply them non-null, or the Add calls throw
            // NullReferenceException.
            DranoTixDevice device = new DranoTixDevice(id, engine);

            // The item is filled before it is added, so the list never holds a half-built entry.
            // The one-argument setupConfigSymbols runs here, and it sets symbols only.
            ConfigurationItem configurationItem = new ConfigurationItem();
            setupConfigSymbols(configurationItem);
            device.ConfigurationItems.Add(configurationItem);

            // Uses the same fill-then-add order as above; this item also carries the twelve
            // CylinderTdc slots.
            EngineConfigItem engineConfigItem = new EngineConfigItem();
            setupEngineConfigSymbols(engineConfigItem);
            device.EngineConfigItems.Add(engineConfigItem);

            // The device's existing EngineTypeItem is filled in place rather than replaced, so the
            // constructor must already have created it.
            setupEngineTypeSymbols(device.EngineTypeItem);

            // Adds one diagnostic item whose float readings all start at 0.
            DiagnosticItem diagnosticItem = new DiagnosticItem();
            setupDiagnosticSymbols(diagnosticItem);
            device.DiagnosticsItems.Add(diagnosticItem);

            // BitstreamList is replaced with a fresh instance before it is filled. The other list
            // setups below append to whatever collections the device constructor supplied.
            device.BitstreamList = new BitstreamListItem();
            setupBitstreamListSymbols(device.BitstreamList);

            // These three lists come straight from the device and get entries appended. A device
            // whose lists already hold entries ends up with more than twelve in each.
            setupBitstreamMapListSymbols(device.BitstreamMapList);
            setupIgnitionOrderListSymbols(device.IgnitionOrderList);
            setupOutputChannelsSymbols(device.OutputChannels);

            // Adds one operation item holding the cylinder count and the counters, all built
            // before the Add.
            OperationItem operationItem = new OperationItem();
            setupOperationSymbols(operationItem);
            device.OperationItems.Add(operationItem);

            // Seven per-cylinder lists are filled in a row. The order among them does not matter,
            // because none of them reads another.
            setupIgnitionModeListSymbols(device.IgnitionModeList);
            setupIgnitionCoilCurrListSymbols(device.IgnitionCoilCurrList);
            setupIgnitionDiagSampleListSymbols(device.IgnitionDiagSampleList);
            setupIgnitionDiagCurrListSymbols(device.IgnitionDiagCurrList);
            setupSparkVoltageListSymbols(device.SparkVoltageList);
            setupIgnitionFilteredListSymbols(device.IgnitionFilteredList);
            setupIgnitionVarianceListSymbols(device.IgnitionVarianceList);

            // A new validator replaces whatever the device held, and its bounds are set on the
            // next line.
            device.NumberOfCylindersValidator = new IntValidator();
            setupNumberOfCylindersValidator(device.NumberOfCylindersValidator);
            // Each of these two lists receives one default item.
            setupInformationItems(device.InformationItems);
            setupFunctionalityItems(device.FunctionalityItems);

            // Port and protocol are added here, after every symbol list is complete, and
            // setupCommunication then picks its defaults from those lists.
            setupCommunication(device);
            return device;
        }

        /// <summary>
        /// Registers exactly one protocol and one port, then makes each the default. Create calls
        /// this last, after every symbol list is filled.
        /// </summary>
        private static void setupCommunication(DranoTixDevice device)
        {
            // Adding the canProtocol
            Common.CanCcpProtocol canProtocol = new Common.CanCcpProtocol(0x400, 0x700);
            // The protocol gets two fixed hex arguments and the port gets the Baudrate.baudrate500
            // value; neither the id nor the engine passed to Create affects these settings.
            Common.UsbPort usbPort = new Common.UsbPort(Common.Baudrate.baudrate500);
            // The protocol and the port are appended, not set, so each call to setupCommunication
            // adds one more of each.
            device.ProtocolList.Add(canProtocol);
            device.PortList.Add(usbPort);
            // DefaultPort and DefaultProtocol take the first entry of each list, so the Add calls
            // must come first or First() throws on an empty list. If the device already held ports
            // or protocols, the default is that earlier entry rather than the one added here.
            device.DefaultPort = device.PortList.First();
            // Both defaults are taken by First(), so the defaults stay the same even if later
            // entries are added.
            device.DefaultProtocol = device.ProtocolList.First();
        }

        /// <summary>
        /// Both bounds are set by assignment, so a repeat call leaves the same values and adds
        /// nothing.
        /// </summary>
        public static void setupNumberOfCylindersValidator(IntValidator NumberOfCylindersValidator)
        {
            // Cylinder counts are bounded to the inclusive range 1 to 24.
            NumberOfCylindersValidator.MinValue = 1;
            // The default count of six, set in setupEngineTypeSymbols and setupOperationSymbols,
            // lies within these bounds.
            NumberOfCylindersValidator.MaxValue = 24;
        }

        /// <summary>
        /// The item is appended, so a second call on the same list leaves two items.
        /// </summary>
        public static void setupInformationItems(List<Common.Item> InformationItems)
        {
            // Adds one default-constructed item as the sole entry.
            InformationItems.Add(new Common.Item());
        }

        /// <summary>
        /// Works like setupInformationItems, but fills the functionality list.
        /// </summary>
        public static void setupFunctionalityItems(List<Common.Item> FunctionalityItems)
        {
            // Adds one default-constructed item as the sole entry.
            FunctionalityItems.Add(new Common.Item());
        }

        /// <summary>
        /// All four symbols are set by assignment, so a repeat call overwrites them rather than
        /// adding copies. Each inner brace block only scopes its single statement.
        /// </summary>
        public static void setupConfigSymbols(ConfigurationItem configurationItem)
        {
            {
                // Configuration defaults: PrePosition 4.0 and PostDelay 5.0 as doubles, and the
                // two energy control values 0 and 5 as ints.
                configurationItem.PrePosition = new Common.Symbol<double>
                {
                    Name = "PrePosition",
                    Title = "PrePosition",
                    Value = 4.0
                };
            }
            {
                configurationItem.PostDelay = new Common.Symbol<double>
                {
                    Name = "PostDelay",
                    Title = "PostDelay",
                    Value = 5.0
                };
            }
            {
                // ControlMode100Energy1 and ControlMode100Energy2 are Symbol<int>, so Value only
                // accepts ints here, while the two symbols above take doubles.
                configurationItem.ControlMode100Energy1 = new Common.Symbol<int>
                {
                    Name = "ControlMode100Energy1",
                    Title = "ControlMode100Energy1",
                    Value = 0
                };
            }
            {
                configurationItem.ControlMode100Energy2 = new Common.Symbol<int>
                {
                    Name = "ControlMode100Energy2",
                    Title = "ControlMode100Energy2",
                    Value = 5
                };
            }
        }
        /// <summary>
        /// The eleven scalar symbols are set by assignment and keep their values on a repeat call.
        /// The CylinderTdc entries are appended, so a second call grows CylinderTdcItems from 12 to
        /// 24.
        /// </summary>
        public static void setupEngineConfigSymbols(EngineConfigItem engineConfigItem)
        {
            {
                // Every engine set-up symbol starts at 0. Name and Title are identical.
                engineConfigItem.PosSensConfig = new Common.Symbol<int>
                {
                    Name = "PosSensConfig",
                    Title = "PosSensConfig",
                    Value = 0
                };
            }
            {
                // CrankRefPosStart and CrankRefPosEnd are separate symbols, and both start at 0.
                engineConfigItem.CrankRefPosStart = new Common.Symbol<int>
                {
                    Name = "CrankRefPosStart",
                    Title = "CrankRefPosStart",
                    Value = 0
                };
            }
            {
                engineConfigItem.CrankRefPosEnd = new Common.Symbol<int>
                {
                    Name = "CrankRefPosEnd",
                    Title = "CrankRefPosEnd",
                    Value = 0
                };
            }
            {
                engineConfigItem.CrankEdgeDetect = new Common.Symbol<int>
                {
                    Name = "CrankEdgeDetect",
                    Title = "CrankEdgeDetect",
                    Value = 0
                };
            }
            {
                engineConfigItem.NumberOfGearTeeth = new Common.Symbol<int>
                {
                    Name = "NumberOfGearTeeth",
                    Title = "NumberOfGearTeeth",
                    Value = 0
                };
            }
            {
                engineConfigItem.CrankNumMissing = new Common.Symbol<int>
                {
                    Name = "CrankNumMissing",
                    Title = "CrankNumMissing",
                    Value = 0
                };
            }
            {
                engineConfigItem.ResetPosition = new Common.Symbol<int>
                {
                    Name = "ResetPosition",
                    Title = "ResetPosition",
                    Value = 0
                };
            }
            {
                engineConfigItem.CamEdgeDetect = new Common.Symbol<int>
                {
                    Name = "CamEdgeDetect",
                    Title = "CamEdgeDetect",
                    Value = 0
                };
            }
            {
                engineConfigItem.CamNrExtraPulses = new Common.Symbol<int>
                {
                    Name = "CamNrExtraPulses",
                    Title = "CamNrExtraPulses",
                    Value = 0
                };
            }
            {
                engineConfigItem.CamSynchCfgType = new Common.Symbol<int>
                {
                    Name = "CamSynchCfgType",
                    Title = "CamSynchCfgType",
                    Value = 0
                };
            }
            {
                engineConfigItem.CrankRstEdgeDetect = new Common.Symbol<int>
                {
                    Name = "CrankRstEdgeDetect",
                    Title = "CrankRstEdgeDetect",
                    Value = 0
                };
            }
            {
                // Twelve slots are created whatever the cylinder count. The title index runs 0 to
                // 11, while every entry shares the same Name.
                for (int i = 0; i < 12; i++)
                {
                    // CylinderTdcList must already exist on the item as constructed. Entries
                    // differ only by Title; for example, i = 3 gives "CylinderTdc(3)".
                    engineConfigItem.CylinderTdcList.CylinderTdcItems
                        .Add(new CylinderTdcItem()
                        {
                            CylinderTdc = new Common.Symbol<int>
                            {
                                Name = "CylinderTdc",
                                Title = string.Format("CylinderTdc({0})", i),
                                Value = 0
                            }
                        }
                        );
                }
            }
        }
        /// <summary>
        /// Appends one entry to the item's ConfigurationItems list and replaces three properties,
        /// so a repeat call duplicates only the list entry.
        /// </summary>
        public static void setupEngineTypeSymbols(Common.Items.EngineTypeItem EngineTypeItem)
        {
            // A list symbol whose current value is "Four Stroke" (0). The only other option
            // offered is "Two Stroke" (1).
            EngineTypeItem.ConfigurationItems.Add(
                                                    new Common.CalibrationItem<String>
                                                    {
                                                        TargetSymbol = new Common.ListSymbol<String>
                                                        {
                                                            Name = "EngineType",
                                                            Title = "Type of Engine",
                                                            Value = new KeyValuePair<String, int>("Four Stroke", 0),
                                                            Options = new Dictionary<string, int> { { "Two Stroke", 1 } }
                                                        }
                                                    }
                                                 );

            // This EngineType symbol shares its Name with the list symbol above but is a separate
            // plain int symbol.
            EngineTypeItem.EngineType = new Common.CalibrationItem<int>
            {
                TargetSymbol = new Common.Symbol<int>
                {
                    Name = "EngineType",
                    Title = "Type of Engine",
                    Value = 6
                }
            };

            // Six cylinders is the default here, matching NumberOfCylinders in
            // setupOperationSymbols. The per-cylinder lists still hold twelve entries, so the
            // count is not tied to list length.
            EngineTypeItem.NumberOfCylinders = new Common.CalibrationItem<int>
            {
                TargetSymbol = new Common.Symbol<int>
                {
                    Name = "NumberOfCylinders",
                    Title = "Number of Cylinders",
                    Value = 6
                }
            };

            // The selection defaults to "V-Engine" (1). "L-Engine" (0) is the other option.
            EngineTypeItem.CylinderAlignment = new Common.Items.SelectionItem
            {
                Name = "CylinderAlignment",
                Title = "Cylinder Alignment",
                Value = new KeyValuePair<String, int>("V-Engine", 1),
                Options = new Dictionary<string, int> { { "L-Engine", 0 }, { "V-Engine", 1 } }
            };
        }

        /// <summary>
        /// All six float symbols are set by assignment, so calling this again resets every reading
        /// to 0F.
        /// </summary>
        public static void setupDiagnosticSymbols(DiagnosticItem diagnosticItem)
        {
            {
                // Diagnostic readings start at 0 and are float symbols.
                diagnosticItem.Internal1V2 = new Common.Symbol<float>
                {
                    Name = "Internal1V2",
                    Title = "Internal1V2",
                    Value = 0F
                };
            }
            {
                diagnosticItem.Internal3V3 = new Common.Symbol<float>
                {
                    Name = "Internal3V3",
                    Title = "Internal3V3",
                    Value = 0F
                };
            }
            {
                // Name and Title are the same string for each diagnostic symbol, so a lookup by
                // either one finds the same text.
                diagnosticItem.Supply28VF = new Common.Symbol<float>
                {
                    Name = "Supply28VF",
                    Title = "Supply28VF",
                    Value = 0F
                };
            }
            {
                diagnosticItem.Supply5V = new Common.Symbol<float>
                {
                    Name = "Supply5V",
                    Title = "Supply5V",
                    Value = 0F
                };
            }
            {
                diagnosticItem.Supply5VA = new Common.Symbol<float>
                {
                    Name = "Supply5VA",
                    Title = "Supply5VA",
                    Value = 0F
                };
            }
            {
                diagnosticItem.Temperature = new Common.Symbol<float>
                {
                    Name = "Temperature",
                    Title = "Temperature",
                    Value = 0F
                };
            }
        }



        /// <summary>
        /// Each bitstream gets its own pattern list from CreateSparkPulseItemList and the same
        /// limits: DefaultDuration 100.0, MinDuration 10.0, MinOffset 5 and XMax 2000.0. For
        /// example, i = 3 gives Name "Bitstream 3" and Id 3.
        /// </summary>
        public static void setupBitstreamListSymbols(BitstreamListItem BitstreamList)
        {
            // Bitstream ids and names run 1 to 8, unlike the 0-based titles used in the
            // per-cylinder lists.
            for (int i = 1; i <= 8; i++)
            {
                // Name and Id come from the same counter, so they always match: Id 8 pairs with
                // "Bitstream 8".
                BitstreamList.BitstreamItems.Add(
                    new BitstreamItem()
                    {
                        Name = String.Format("Bitstream {0}", i),
                        Id = i,
                        Patterns = SparkPulseItem.CreateSparkPulseItemList(),
                        DefaultDuration = 100.0,
                        MinDuration = 10.0,
                        MinOffset = 5,
                        XMax = 2000.0
                    }
                );
            }
        }

        /// <summary>
        /// Value 1 matches Id 1, the first bitstream setupBitstreamListSymbols creates; that method
        /// makes no bitstream with Id 0.
        /// </summary>
        public static void setupBitstreamMapListSymbols(BitstreamMapListItem BitstreamMapList)
        {
            // Every one of the twelve slots maps to bitstream 1 by default.
            for (int i = 0; i < 12; i++)
            {
                // Only the title index changes between entries: i = 0 gives "BitstreamMap(0)" and
                // i = 11 gives "BitstreamMap(11)".
                BitstreamMapList.BitstreamMapItems.Add(
                    new BitstreamMapItem()
                    {
                        BitstreamMap = new Common.Symbol<int>
                        {
                            Name = "BitstreamMap",
                            Title = string.Format("BitstreamMap({0})", i),
                            Value = 1
                        }
                    }
                );
            }
        }

        public static void setupIgnitionOrderListSymbols(IgnitionOrderListItem IgnitionOrderList)
        {
            // The default ignition order is the identity: slot i fires as 1 + i, so slot 0 is 1
            // and slot 11 is 12.
            for (int i = 0; i < 12; i++)
            {
                // Titles are 0-based but values are 1-based, so "IgnitionOrder(4)" holds 5.
                IgnitionOrderList.IgnitionOrderItems.Add(
                    new IgnitionOrderItem()
                    {
                        IgnitionOrder = new Common.Symbol<int>
                        {
                            Name = "IgnitionOrder",
                            Title = string.Format("IgnitionOrder({0})", i),
                            Value = 1 + i
                        }
                    }
                );
            }
        }

        /// <summary>
        /// The list is typed as the shared SparkOutputChannelItem, so OutputChannelItem must derive
        /// from it for this Add to compile.
        /// </summary>
        public static void setupOutputChannelsSymbols(List<Common.Items.SparkOutputChannelItem> OutputChannels)
        {
            // Output channel numbers and firing orders are both 1-based. Channel i + 1 gets firing
            // order i + 1, so the twelve channels cover 1 to 12 in sequence.
            for (int i = 0; i < 12; i++)
            {
                // The value i + 1 goes to the constructor and to FiringOrder; for example, i = 5
                // gives channel 6 with FiringOrder 6.
                OutputChannels.Add(
                    new OutputChannelItem(i + 1)
                    {
                        FiringOrder = 1 + i
                    }
                );
            }
        }

        /// <summary>
        /// Takes the same item as the one-argument overload but does not touch it; only
        /// device.Cylinders changes, and it grows by six on each call.
        /// </summary>
        private static void setupConfigSymbols(ConfigurationItem configurationItem, DranoTixDevice device)
        {
            // Adds six cylinders named in a/b pairs per number: 1a, 1b, 2a, 2b, 3a, 3b. The order
            // of these calls is the order of the list.
            device.Cylinders.Add(
                new Common.Entities.Cylinder()
                {
                    Name = "1a"
                }
            );
            // The a/b suffix goes with the number; for example, the third Add in this sequence
            // gives "2a".
            device.Cylinders.Add(
                new Common.Entities.Cylinder()
                {
                    Name = "1b"
                }
            );
            device.Cylinders.Add(
                new Common.Entities.Cylinder()
                {
                    Name = "2a"
                }
            );
            device.Cylinders.Add(
                new Common.Entities.Cylinder()
                {
                    Name = "2b"
                }
            );
            device.Cylinders.Add(
                new Common.Entities.Cylinder()
                {
                    Name = "3a"
                }
            );
            device.Cylinders.Add(
                new Common.Entities.Cylinder()
                {
                    Name = "3b"
                }
            );
            // Output channels are assigned only after all cylinders exist, and the cylinder update
            // runs after that.
            device.AssignDefaultOutputChannels();
            device.UpdateCylinders();
        }

        /// <summary>
        /// All four symbols are set by assignment, so after any call the item holds exactly these
        /// defaults.
        /// </summary>
        public static void setupOperationSymbols(OperationItem operationItem)
        {
            {
                // IgnDiagEngAvgSparkSecBrkDwn and IgnDiagGlobalBitRef start at 0;
                // NumberOfCylinders is the only non-zero default in this item.
                operationItem.IgnDiagEngAvgSparkSecBrkDwn = new Common.Symbol<int>
                {
                    Name = "IgnDiagEngAvgSparkSecBrkDwn",
                    Title = "IgnDiagEngAvgSparkSecBrkDwn",
                    Value = 0
                };
            }
            {
                // Six cylinders, the same value as the engine type item's NumberOfCylinders.
                operationItem.NumberOfCylinders = new Common.Symbol<int>
                {
                    Name = "NumberOfCylinders",
                    Title = "NumberOfCylinders",
                    Value = 6
                };
            }
            {
                operationItem.IgnDiagGlobalBitRef = new Common.Symbol<int>
                {
                    Name = "IgnDiagGlobalBitRef",
                    Title = "IgnDiagGlobalBitRef",
                    Value = 0
                };
            }
            {
                // RteCounter is the only long symbol in the operation set.
                operationItem.RteCounter = new Common.Symbol<long>
                {
                    Name = "RteCounter",
                    Title = "RteCounter",
                    Value = 0
                };
            }
        }
        /// <summary>
        /// IgnitionMode is a Symbol&lt;sbyte&gt;, so its values must fit -128 to 127, unlike the
        /// int symbols in the lists that follow.
        /// </summary>
        public static void setupIgnitionModeListSymbols(IgnitionModeListItem IgnitionModeList)
        {
            // Twelve entries with titles IgnitionMode(0) to IgnitionMode(11). The same 12-entry,
            // 0-based title pattern is used in each list below.
            for (int i = 0; i < 12; i++)
            {
                IgnitionModeList.IgnitionModeItems.Add(
                    new IgnitionModeItem()
                    {
                        IgnitionMode = new Common.Symbol<sbyte>
                        {
                            Name = "IgnitionMode",
                            Title = string.Format("IgnitionMode({0})", i),
                            Value = 0
                        }
                    }
                );
            }
        }

        /// <summary>
        /// Uses the same append pattern as IgnitionModeList, but with int values; every call adds
        /// twelve more items.
        /// </summary>
        public static void setupIgnitionCoilCurrListSymbols(IgnitionCoilCurrListItem IgnitionCoilCurrList)
        {
            for (int i = 0; i < 12; i++)
            {
                IgnitionCoilCurrList.IgnitionCoilCurrItems.Add(
                    new IgnitionCoilCurrItem()
                    {
                        IgnitionCoilCurr = new Common.Symbol<int>
                        {
                            Name = "IgnitionCoilCurr",
                            Title = string.Format("IgnitionCoilCurr({0})", i),
                            Value = 0
                        }
                    }
                );
            }
        }

        /// <summary>
        /// Appends twelve int sample symbols set to 0; Title is the only field that differs between
        /// the entries.
        /// </summary>
        public static void setupIgnitionDiagSampleListSymbols(IgnitionDiagSampleListItem IgnitionDiagSampleList)
        {
            for (int i = 0; i < 12; i++)
            {
                IgnitionDiagSampleList.IgnitionDiagSampleItems.Add(
                    new IgnitionDiagSampleItem()
                    {
                        IgnitionDiagSample = new Common.Symbol<int>
                        {
                            Name = "IgnitionDiagSample",
                            Title = string.Format("IgnitionDiagSample({0})", i),
                            Value = 0
                        }
                    }
                );
            }
        }

        /// <summary>
        /// Works like the sample list above, with IgnitionDiagCurr as the symbol name; the last
        /// entry is titled "IgnitionDiagCurr(11)".
        /// </summary>
        public static void setupIgnitionDiagCurrListSymbols(IgnitionDiagCurrListItem IgnitionDiagCurrList)
        {
            for (int i = 0; i < 12; i++)
            {
                IgnitionDiagCurrList.IgnitionDiagCurrItems.Add(
                    new IgnitionDiagCurrItem()
                    {
                        IgnitionDiagCurr = new Common.Symbol<int>
                        {
                            Name = "IgnitionDiagCurr",
                            Title = string.Format("IgnitionDiagCurr({0})", i),
                            Value = 0
                        }
                    }
                );
            }
        }

        /// <summary>
        /// The SparkVoltage list comes from the device and is filled in place, not replaced, with
        /// twelve int symbols set to 0.
        /// </summary>
        public static void setupSparkVoltageListSymbols(SparkVoltageListItem SparkVoltageList)
        {
            for (int i = 0; i < 12; i++)
            {
                SparkVoltageList.SparkVoltageItems.Add(
                    new SparkVoltageItem()
                    {
                        SparkVoltage = new Common.Symbol<int>
                        {
                            Name = "SparkVoltage",
                            Title = string.Format("SparkVoltage({0})", i),
                            Value = 0
                        }
                    }
                );
            }
        }

        /// <summary>
        /// Differs from the neighbouring lists only in its item type and symbol name; the count,
        /// the title pattern and the 0 value are the same.
        /// </summary>
        public static void setupIgnitionFilteredListSymbols(IgnitionFilteredListItem IgnitionFilteredList)
        {
            for (int i = 0; i < 12; i++)
            {
                IgnitionFilteredList.IgnitionFilteredItems.Add(
                    new IgnitionFilteredItem()
                    {
                        IgnitionFiltered = new Common.Symbol<int>
                        {
                            Name = "IgnitionFiltered",
                            Title = string.Format("IgnitionFiltered({0})", i),
                            Value = 0
                        }
                    }
                );
            }
        }

        /// <summary>
        /// This is the last list Create fills before the validator. It adds twelve IgnitionVariance
        /// symbols, all 0, titled "IgnitionVariance(0)" to "IgnitionVariance(11)".
        /// </summary>
        public static void setupIgnitionVarianceListSymbols(IgnitionVarianceListItem IgnitionVarianceList)
        {
            for (int i = 0; i < 12; i++)
            {
                IgnitionVarianceList.IgnitionVarianceItems.Add(
                    new IgnitionVarianceItem()
                    {
                        IgnitionVariance = new Common.Symbol<int>
                        {
                            Name = "IgnitionVariance",
                            Title = string.Format("IgnitionVariance({0})", i),
                            Value = 0
                        }
                    }
                );
            }
        }
    }
}

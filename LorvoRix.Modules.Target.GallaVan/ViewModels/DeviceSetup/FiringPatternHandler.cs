/*
 * Holds a fixed in-memory table of firing patterns and returns views of it filtered by cylinder
 * count, with one entry flagged as the selected pattern. The constructor fills the shared
 * FirPatterns collection once. GetFilteredPatterns then clears and sets the SelectedFiringPattern
 * flag directly on those shared FiringPattern objects before copying the matching ones into a new
 * collection. Because the same instances sit in the master table and in every returned collection,
 * a flag change made by one call is seen through all of them. The cylinder count given to
 * GetFilteredPatterns is kept in a field and reused by later calls that leave it out.
 */
using System.Collections.ObjectModel;
using LorvoRix.Common;
using LorvoRix.Modules.Target.GallaVan.Interfaces.DeviceSetup;
namespace LorvoRix.Modules.Target.GallaVan.ViewModels.DeviceSetup
{
    /// <summary>
    /// Its state is the pattern table plus the last cylinder count used for filtering; both live as
    /// long as the handler instance does.
    /// </summary>
    public class FiringPatternHandler:ViewModelBase
    {
        public ObservableCollection<FiringPattern> FirPatterns
        {
            get
            {
                return _FirPatterns;
            }

            // Replaces the whole collection without raising a property-change notification; the
            // cylinder filter and selection flags then work on whatever the new collection holds.
            set
            {
                _FirPatterns = value;
            }            
        }

        /// <summary>
        /// Created in the field initializer, which runs before the constructor body, so
        /// InitFirPattern already has a collection to add to.
        /// </summary>
        private ObservableCollection<FiringPattern> _FirPatterns = new ObservableCollection<FiringPattern>();

        /// <summary>
        /// Cylinder filter kept between GetFilteredPatterns calls. It starts at 0, which the filter
        /// treats as no filter, so a first call without a count returns the whole table.
        /// </summary>
        int NoOfCylinders;
        /// <summary>
        /// Fills the table up front, so both query methods work on all 79 entries from the start.
        /// </summary>
        public FiringPatternHandler()
        {
                
            InitFirPattern();
        }
    
        /// <summary>
        /// Marks the entry whose IDFiringPattern equals UsedFiringPattern as selected, then returns
        /// a new collection with the entries whose NoOfCylinders equals the stored count, or every
        /// entry when that count is below 1. Example: GetFilteredPatterns(17, 6) stores 6, flags ID
        /// 17 and returns the eight six-cylinder entries with IDs 0, 17, 26, 52, 53, 69, 72 and 75,
        /// in table order.
        /// </summary>
        public ObservableCollection<FiringPattern> GetFilteredPatterns(int UsedFiringPattern,int noOfCylinders =-1)
        {
            ObservableCollection<FiringPattern> lTempFirPatterns = new ObservableCollection<FiringPattern>();
            // -1 is the marker for no count given, and it keeps the count from an earlier call.
            // Any other value overwrites it, including 0 and other negatives, and a stored value
            // below 1 then turns filtering off.
            if (noOfCylinders != -1)
            {
                NoOfCylinders = noOfCylinders;
            }

            // Clearing every flag first keeps at most one entry selected across calls; without it,
            // the entry chosen by a previous call would stay flagged alongside the new one.
            foreach (FiringPattern item in FirPatterns)
            {
                item.SelectedFiringPattern = false;
            }


            // Runs over the whole table, not only the filtered entries, so the flag is set even
            // when the matching pattern has another cylinder count and is left out of the result.
            // If no ID matches, for example UsedFiringPattern 5, every flag stays false. Each ID
            // in the table occurs once, so at most one entry is flagged.
            foreach (FiringPattern item in FirPatterns)
            {
                // IDs are stored as strings and parsed on every comparison; int.Parse throws a
                // FormatException for non-numeric text.
                if (UsedFiringPattern == int.Parse(item.IDFiringPattern))
                {
                    item.SelectedFiringPattern = true;

                }               
            }



            // Filtering runs after the flags are set, so the returned items already carry their
            // final SelectedFiringPattern values.
            foreach (FiringPattern item in FirPatterns)
            {
                // The left operand parses the item's count on every pass, even when a stored count
                // below 1 would accept the item anyway. Example: with a stored count of 4 the
                // result holds IDs 43, 44, 50 and 82; with 0 it holds all entries.
                if (NoOfCylinders == int.Parse(item.NoOfCylinders) || NoOfCylinders < 1)
                {
                    lTempFirPatterns.Add(item);

                }                
            }

            // The collection is new on each call, but FiringPattern is a class, so its items are
            // the same objects as in FirPatterns and changing one changes the table entry.
            return lTempFirPatterns;
        }

        /// <summary>
        /// Builds a new collection with the entry whose ID equals UsedFiringPattern first, followed
        /// by the whole table in its usual order, so the matching entry appears twice. Example: for
        /// 26 the result starts 26, 0, 8, 12 and holds 80 items; for an ID not in the table it is a
        /// plain 79-item copy. It neither filters by cylinder count nor touches the selection
        /// flags.
        /// </summary>
        ObservableCollection<FiringPattern> GetPatternsListWithActiveOnTop(int UsedFiringPattern)
        {
            ObservableCollection<FiringPattern> lTempFirPatterns = new ObservableCollection<FiringPattern>();

            foreach (FiringPattern items in FirPatterns)
            {
                if (UsedFiringPattern == int.Parse(items.IDFiringPattern))
                {
                    lTempFirPatterns.Add(items);

                }   
            }

            foreach (FiringPattern items in FirPatterns)
            {
                lTempFirPatterns.Add(items);

                
            }

            return lTempFirPatterns;
        }


        /// <summary>
        /// Appends the fixed table in ascending IDFiringPattern order; the IDs are 0, 8, 12 and 16,
        /// then run without gaps from 17 to 91. Every field is a string, so numeric values are
        /// parsed only where a method needs them, and deg holds a bracketed, space-separated list.
        /// </summary>
        void InitFirPattern()
        {

            FirPatterns.Add(new FiringPattern { IDFiringPattern = "0", ExampleEngine = "TLA-6", CPU2000Code = "N/A", NoOfCylinders = "6", ValvesCylinder = "2", Pattern = "0-60", deg = "[0 0 60 60 120 120 180 180 240 240 300 300]" });
            // How the fields relate in this entry: deg holds ten values, matching NoOfCylinders
            // 10, and the gaps between successive values alternate 60 and 12 (0 to 60, 60 to 72,
            // 72 to 132 and so on), which is the sequence Pattern 60-12 writes out.
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "8", ExampleEngine = "GMV-10", CPU2000Code = "J2Bxxx.HA", NoOfCylinders = "10", ValvesCylinder = "1", Pattern = "60-12", deg = "[0 60 72 132 144 204  216 276 288 348]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "12", ExampleEngine = "KVSR-412", CPU2000Code = "L4Hxxx.HC", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "45-75", deg = "[0 45 120 165 240 285 360 405 480 525 600 645]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "16", ExampleEngine = "-", CPU2000Code = "N/A", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "68-22", deg = "[0 68 90 158 180 248 270 338]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "17", ExampleEngine = "GMVH-6", CPU2000Code = "F2Axxx.HA", NoOfCylinders = "6", ValvesCylinder = "1", Pattern = "60", deg = "[0 60 120 180 240 300]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "18", ExampleEngine = "EMD-20", CPU2000Code = "N/A", NoOfCylinders = "20", ValvesCylinder = "1", Pattern = "9-27", deg = "[0 9 36 45 72 81 108 117 144 153 180 189 216 225 252 261 288 297 324 333]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "19", ExampleEngine = "TCV-20", CPU2000Code = "T2Hxxx.HA", NoOfCylinders = "20", ValvesCylinder = "1", Pattern = "14-22", deg = "[0 14 36 50 72 86 108 122 144 158 180 194 216 230 252 266 288 302 324 338]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "20", ExampleEngine = "GE-7FDL-16", CPU2000Code = "P4Axxx.HC", NoOfCylinders = "16", ValvesCylinder = "1", Pattern = "45", deg = "[0 45 90 135 180 225 270 315 360 405 450 495 540 585 630 675]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "21", ExampleEngine = "GMVH-8", CPU2000Code = "H2Txxx.HA", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "60-30", deg = "[0 60 90 150 180 240 270 330]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "22", ExampleEngine = "MLV-16", CPU2000Code = "P2Dxxx.HA", NoOfCylinders = "16", ValvesCylinder = "1", Pattern = "36-9", deg = "[0 36 45 81 90 126 135 171 180 216 225 261 270 306 315 351]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "23", ExampleEngine = "16V275", CPU2000Code = "P2Exxx.HA", NoOfCylinders = "16", ValvesCylinder = "1", Pattern = "18-18-36-18", deg = "[0 18 36 72 90 108 126 162 180 198 216 252 270 288 306 342]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "24", ExampleEngine = "TCV-10", CPU2000Code = "J2Txxx.HA", NoOfCylinders = "10", ValvesCylinder = "1", Pattern = "50-22", deg = "[0 50 72 122 144 194 216 266 288 338]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "25", ExampleEngine = "16SGTD", CPU2000Code = "P4G276.HC", NoOfCylinders = "16", ValvesCylinder = "1", Pattern = "48-42", deg = "[0 48 90 138 180 228 270 318 360 408 450 498 540 588 630 678]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "26", ExampleEngine = "MAN- E2876LE302", CPU2000Code = "F4A230.HC", NoOfCylinders = "6", ValvesCylinder = "1", Pattern = "120", deg = "[0 120 240 360 480 600]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "27", ExampleEngine = "L7042GL", CPU2000Code = "L4A180.HC", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "60", deg = "[0 60 120 180 240 300 360 420 480 540 600 660]" });

            FirPatterns.Add(new FiringPattern { IDFiringPattern = "28", ExampleEngine = "K-8", CPU2000Code = "H4A230.HC", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "90", deg = "[0 90 180 270 360 450 540 630]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "29", ExampleEngine = "16Z330", CPU2000Code = "P2Zxxx.HA", NoOfCylinders = "16", ValvesCylinder = "1", Pattern = "20-20-30-20", deg = "[0 20 40 70 90 110 130 160 180 200 220 250 270 290 310 340]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "30", ExampleEngine = "TCV-12", CPU2000Code = "L2Txxx.HA", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "50-10", deg = "[0 50 60 110 120 170 180 230 240 290 300 350]" });


            FirPatterns.Add(new FiringPattern { IDFiringPattern = "31", ExampleEngine = "GMVH-12", CPU2000Code = "L2Rxxx.HA", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "0-60", deg = "[0 0 60 60 120 120 180 180 240 240 300 300]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "32", ExampleEngine = "GMW-12", CPU2000Code = "L2Dxxx.HA", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "36-24", deg = "[0 36 60 96 120 156 180 216 240 276 300 336]" });


            FirPatterns.Add(new FiringPattern { IDFiringPattern = "33", ExampleEngine = "KVG-103", CPU2000Code = "J4Exxx.HC", NoOfCylinders = "10", ValvesCylinder = "1", Pattern = "117-27", deg = "[0 117 144 261 288 405 432 549 576 693]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "34", ExampleEngine = "SVG-10", CPU2000Code = "J4Dxxx.HC", NoOfCylinders = "10", ValvesCylinder = "1", Pattern = "132-12", deg = "[0 132 144 276 288 420 432 564 576 708]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "35", ExampleEngine = "GMX-10", CPU2000Code = "J2Fxxx.HA", NoOfCylinders = "10", ValvesCylinder = "1", Pattern = "63-9", deg = "[0 63 72 135 144 207 216 279 288 351]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "36", ExampleEngine = "GMW-10", CPU2000Code = "J2Axxx.HA", NoOfCylinders = "10", ValvesCylinder = "1", Pattern = "36", deg = "[0 36 72 108 144 180 216 252 288 324]" });

            FirPatterns.Add(new FiringPattern { IDFiringPattern = "37", ExampleEngine = "PSVG-8", CPU2000Code = "H4Pxxx.HC", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "90-90-90-65-90-90-90-115", deg = "[0 90 180 270 335 425 515 605]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "38", ExampleEngine = "SVG-8", CPU2000Code = "H4Gxxx.HC", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "90-90-90-60-90-90-90-120", deg = "[0 90 180 270 330 420 510 600]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "39", ExampleEngine = "PKVG-8", CPU2000Code = "H4Exxx.HC", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "90-90-90-135-90-90-90-45", deg = "[0 90 180 270 405 495 585 675]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "40", ExampleEngine = "GMV-8 (short)", CPU2000Code = "H2Fxxx.HA", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "63-27", deg = "[0 63 90 153 180 243 270 333]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "41", ExampleEngine = "GMW-8", CPU2000Code = "H2Dxxx.HA", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "36-54", deg = "[0 36 90 126 180 216 270 306]" });
            // Pattern and deg may hold fractional values, such as 67.5 here and 15.43 in ID 79, so
            // they can't be read as integers.
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "42", ExampleEngine = "TLA-8", CPU2000Code = "H2Cxxx.HA", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "67.5-22.5", deg = "[0 67.5 90 157.5 180 247.5 270 337.5]" });


            FirPatterns.Add(new FiringPattern { IDFiringPattern = "43", ExampleEngine = "GMVC-4", CPU2000Code = "D2Bxxx.HA", NoOfCylinders = "4", ValvesCylinder = "1", Pattern = "60-120", deg = "[0 60 180 240]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "44", ExampleEngine = "TMB-4", CPU2000Code = "D2Axxx.HA", NoOfCylinders = "4", ValvesCylinder = "1", Pattern = "90", deg = "[0 90 180 270]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "45", ExampleEngine = "W-330 (odd crank)", CPU2000Code = "J2Wxxx.HA", NoOfCylinders = "10", ValvesCylinder = "1", Pattern = "30-6-30-84-30-6-30-54-36-54", deg = "[0 30 36 66 150 180 186 216 270 306]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "46", ExampleEngine = "HMA-8", CPU2000Code = "H2Hxxx.HA", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "22.5-67.5", deg = "[0 22.5 90 112.5 180 202.5 270 292.5]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "47", ExampleEngine = "HRA-8", CPU2000Code = "H2Axxx.HA", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "45", deg = "[0 45 90 135 180 225 270 315]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "48", ExampleEngine = "TCV-16", CPU2000Code = "P2Hxxx.HA", NoOfCylinders = "16", ValvesCylinder = "1", Pattern = "22.5-27.5-22.5-17.5", deg = "[0 22.5 50 72.5 90 112.5 140 162.5 180 202.5 230 252.5 270 292.5 320 342.5]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "49", ExampleEngine = "VRA -12", CPU2000Code = "L2Q", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "8-55-2-55", deg = "[0 8 63 65 120 128 183 185 240 248 303 305 ]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "50", ExampleEngine = "GMV-4 (short stroke)", CPU2000Code = "D2F", NoOfCylinders = "4", ValvesCylinder = "1", Pattern = "63-117", deg = "[0 63 180 243]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "51", ExampleEngine = "GMV-8 (flat crank)", CPU2000Code = "H2N", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "0-60-0-120", deg = "[0 0 60 60 180 180 240 240]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "52", ExampleEngine = "GMW-6", CPU2000Code = "F2D", NoOfCylinders = "6", ValvesCylinder = "1", Pattern = "36-84", deg = "[0 36 120 156 240 276]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "53", ExampleEngine = "GMX-6", CPU2000Code = "F2F", NoOfCylinders = "6", ValvesCylinder = "1", Pattern = "63-57", deg = "[0 63 120 183 240 303]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "54", ExampleEngine = "GMX-12", CPU2000Code = "L2X", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "0-63-0-57", deg = "[0 0 63 63 120 120 183 183 240 240 303 303]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "55", ExampleEngine = "LSV-12", CPU2000Code = "L4L", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "36-84", deg = "[0 36 120 156 240 276 360 396 480 516 600 636]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "56", ExampleEngine = "LSV-16", CPU2000Code = "P4L", NoOfCylinders = "16", ValvesCylinder = "1", Pattern = "36-54", deg = "[0 36 90 126 180 216 270 306 360 396 450 486 540 576 630 666]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "57", ExampleEngine = "QUAD-16", CPU2000Code = "P2B", NoOfCylinders = "16", ValvesCylinder = "1", Pattern = "15-30", deg = "[0 15 45 60 90 105 135 150 180 195 225 240 270 285 315 330]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "58", ExampleEngine = "QUAD-20", CPU2000Code = "T2B", NoOfCylinders = "20", ValvesCylinder = "1", Pattern = "24-12", deg = "[0 24 36 60 72 96 108 132 144 168 180 204 216 240 252 276 288 312 324 348]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "59", ExampleEngine = "V-250 (63 crank) -12", CPU2000Code = "L2V", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "36-18-36-27-36-27", deg = "[0 36 54 90 117 153 180 216 234 270 297 333]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "60", ExampleEngine = "V-250 (76.5E crank) -12", CPU2000Code = "L2U", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "9-27-40.5-36-40.5-27", deg = "[0 9 36 76.5 112.5 153 180 189 216 256.5 292.5 333]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "61", ExampleEngine = "Z-330 -12", CPU2000Code = "L2Z", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "40-20", deg = "[0 40 60 100 120 160 180 220 240 280 300 340]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "62", ExampleEngine = "Z-330 -16", CPU2000Code = "P2N", NoOfCylinders = "16", ValvesCylinder = "1", Pattern = "0-40-0-50", deg = "[0 0 40 40 90 90 130 130 180 180 220 220 270 270 310 310]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "63", ExampleEngine = "HVA-8", CPU2000Code = "H4O", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "46-134", deg = "[0 46 180 226 360 406 540 586]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "64", ExampleEngine = "HVA-12", CPU2000Code = "L4O", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "46-74", deg = "[0 46 120 166 240 286 360 406 480 526 600 646]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "65", ExampleEngine = "HVA-16", CPU2000Code = "P4O", NoOfCylinders = "16", ValvesCylinder = "1", Pattern = "46-44", deg = "[0 46 90 136 180 226 270 316 360 406 450 496 540 586 630 676]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "66", ExampleEngine = "KVG-48", CPU2000Code = "H4K", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "90-135-45-135-90-45-135-45", deg = "[0 90 225 270 405 495 540 675]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "67", ExampleEngine = "KVG-82", CPU2000Code = "H4H", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "45-135", deg = "[0 45 180 225 360 405 540 585]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "68", ExampleEngine = "KVG-410", CPU2000Code = "J4G", NoOfCylinders = "10", ValvesCylinder = "1", Pattern = "45-120-75-45-75-45-75-120-45-75", deg = "[0 45 165 240 285 360 405 480 600 645]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "69", ExampleEngine = "KVS-36", CPU2000Code = "F4C", NoOfCylinders = "6", ValvesCylinder = "1", Pattern = "165-75", deg = "[0 165 240 405 480 645]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "70", ExampleEngine = "KVS-510", CPU2000Code = "J4S", NoOfCylinders = "10", ValvesCylinder = "1", Pattern = "45-75-45-75-120-45-75-45-75-120", deg = "[0 45 120 165 240 360 405 480 525 600]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "71", ExampleEngine = "PKVT-12", CPU2000Code = "L4C", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "75-45", deg = "[0 75 120 195 240 315 360 435 480 555 600 675]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "72", ExampleEngine = "PSVG-6", CPU2000Code = "F4P", NoOfCylinders = "6", ValvesCylinder = "1", Pattern = "185-55", deg = "[0 185 240 425 480 665]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "73", ExampleEngine = "PSVG-10", CPU2000Code = "J4P", NoOfCylinders = "10", ValvesCylinder = "1", Pattern = "137-7", deg = "[0 137 144 281 288 425 432 569 576 713]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "74", ExampleEngine = "PSVG-12", CPU2000Code = "L4P", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "65-55", deg = "[0 65 120 185 240 305 360 425 480 545 600\u00A0665]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "75", ExampleEngine = "SVG-6", CPU2000Code = "F4B", NoOfCylinders = "6", ValvesCylinder = "1", Pattern = "180-60", deg = "[0 180 240 420 480 660]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "76", ExampleEngine = "M.E.P. -12", CPU2000Code = "L2A", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "30", deg = "[0 30 60 90 120 150 180 210 240 270 300 330]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "77", ExampleEngine = "GTL-12", CPU2000Code = "L4D", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "48-72", deg = "[0 48 120 168 240 288 360 408 480 528 600 648]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "78", ExampleEngine = "2416G", CPU2000Code = "P4T", NoOfCylinders = "16", ValvesCylinder = "1", Pattern = "60-30", deg = "[0 60 90 150 180 240 270 330 360 420 450 510 540 600 630 690]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "79", ExampleEngine = "MLV-14", CPU2000Code = "N2D", NoOfCylinders = "14", ValvesCylinder = "1", Pattern = "36-15.43", deg = "[0 36 51.4 87.4 102.9 138.9 154.3 190.3 205.7 241.7 257.1 293.2 308.6 344.6]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "80", ExampleEngine = "MLV-18", CPU2000Code = "R2D", NoOfCylinders = "18", ValvesCylinder = "1", Pattern = "36-4", deg = "[0 36 40 76 80 116 120 156 160 196 200 236 240 276 280 316 320 356]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "81", ExampleEngine = "MLV-20", CPU2000Code = "T2R", NoOfCylinders = "20", ValvesCylinder = "1", Pattern = "0-36", deg = "[0 0 36 36 72 72 108 108 144 144 180 180 216 216 252 252 288 288 324 324]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "82", ExampleEngine = "SLHC-4", CPU2000Code = "D4S", NoOfCylinders = "4", ValvesCylinder = "1", Pattern = "180-90-180-270", deg = "[0 180 270 450]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "83", ExampleEngine = "SLHC-10", CPU2000Code = "J4A", NoOfCylinders = "10", ValvesCylinder = "1", Pattern = "72", deg = "[0 72 144 216 288 360 432 504 576 648]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "84", ExampleEngine = "UTC-8", CPU2000Code = "H2R", NoOfCylinders = "8", ValvesCylinder = "1", Pattern = "0-90", deg = "[0 0 90 90 180 180 270 270]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "85", ExampleEngine = "18V34SG", CPU2000Code = "N/A", NoOfCylinders = "18", ValvesCylinder = "1", Pattern = "15-65", deg = "[0 15 80 95 160 175 240 255 320 335 400 415 480 495 560 575 640 655]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "86", ExampleEngine = "18V32", CPU2000Code = "N/A", NoOfCylinders = "18", ValvesCylinder = "1", Pattern = "40", deg = "[0 40 80 120 160 200 240 280 320 360 400 440 480 520 560 600 640 680]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "87", ExampleEngine = "18V32", CPU2000Code = "N/A", NoOfCylinders = "18", ValvesCylinder = "1", Pattern = "55-25", deg = "[0 55 80 135 160 215 240 295 320 375 400 455 480 535 560 615 640 695]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "88", ExampleEngine = "E-645", CPU2000Code = "N/A", NoOfCylinders = "16", ValvesCylinder = "1", Pattern = "22.5", deg = "[0 22.5 45 67.5 90 112.5 135 157.5 180 202.5 225 247.5 270 292.5 315 337.5]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "89", ExampleEngine = "MAN-E2842LE322", CPU2000Code = "N/A", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "30-90", deg = "[0 30 120 150 240 270 360 390 480 510 600 630]" });
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "90", ExampleEngine = "TBD", CPU2000Code = "N/A", NoOfCylinders = "12", ValvesCylinder = "1", Pattern = "90-30", deg = "[0 90 120 210 240 330 360 450 480 570 600 690]" });
            // This deg string doesn't end at the closing bracket: a line break and a text note
            // follow it, so deg can hold text beyond the bracketed list.
            FirPatterns.Add(new FiringPattern { IDFiringPattern = "91", ExampleEngine = "TBD", CPU2000Code = "N/A", NoOfCylinders = "9", ValvesCylinder = "1", Pattern = "40", deg = "[0 40 80 120 160 200 240 280 320] \r\nThis firing pattern has different injector order, see Note visible at NoOfCylinders: 9" });
        }
    }

    /// <summary>
    /// One row of the pattern table. Only SelectedFiringPattern raises change notifications; the
    /// other properties are plain auto-properties, which InitFirPattern sets through object
    /// initializers.
    /// </summary>
    public class FiringPattern : ViewModelBase
    {
        /// <summary>
        /// Backing field for SelectedFiringPattern; it defaults to false, so a new entry starts
        /// unselected.
        /// </summary>
        private bool _selected;
        

        /// <summary>
        /// Numeric text that both handler query methods parse with int.Parse and compare with the
        /// requested ID.
        /// </summary>
        public string IDFiringPattern { get; set; }
        public string ExampleEngine { get; set; }
        public string CPU2000Code { get; set; }
        /// <summary>
        /// Numeric text that GetFilteredPatterns parses to compare with the cylinder filter.
        /// </summary>
        public string NoOfCylinders { get; set; }
        public string ValvesCylinder { get; set; }

        public string Pattern { get; set; }
        /// <summary>
        /// Bracketed list kept as text; neither class here parses it.
        /// </summary>
        public string deg { get; set; }

        /// <summary>
        /// Written by GetFilteredPatterns, which clears it on every entry and then sets it on the
        /// one whose ID matches.
        /// </summary>
        public bool SelectedFiringPattern
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // Raised on every set, even when the value doesn't change, so the clearing pass in
                // GetFilteredPatterns sends one notification per table entry on each call.
                OnPropertyChanged("SelectedFiringPattern");
            }
        }
        

        public FiringPattern()
        {

        }
    }
}

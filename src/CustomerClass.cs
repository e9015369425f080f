/*
 * Holds one bike's identification and dyno-test details as plain text properties, each backed by a
 * private field with no validation or conversion. The Category and Description attributes from
 * System.ComponentModel let a property grid group the values under "Bike ID" and "Dyno Status" and
 * show their descriptions. The class itself only stores and returns values, and every field stays
 * null until it is assigned.
 */
using System.ComponentModel;

namespace LanvoNex
{
    /// <summary>
    /// Every field is per instance, so each customer record is independent of the others.
    /// </summary>
    class OBCustomer : IOBCustomer
    {
        private string mKitSerial;
        #region Bike ID
        [Category("Bike ID"),Description("Kit Serial Number")]
        public string KitSerial
        {
            get {return mKitSerial;}
            set {mKitSerial=value;}
        }

        private string mDriverSerial;
        [Category("Bike ID"), Description("Driver Board Serial Number")]
        public string DriverSerial
        {
            get { return mDriverSerial; }
            set { mDriverSerial = value; }
        }

        private string mDisplaySerial;
        [Category("Bike ID"), Description("Display Board Serial Number")]
        public string DisplaySerial
        {
            get { return mDisplaySerial; }
            set { mDisplaySerial = value; }
        }

        private string mSerial;
        [Category("Bike ID"), Description("Bike Serial Number")]
        public string BikeSerial
        {
            get {return mSerial;}
            set {mSerial=value;}
        }

        private string mMBBSerial;
        [Category("Bike ID"), Description("MBB Serial Number")]
        public string MBBSerial
        {
            get { return mMBBSerial; }
            set { mMBBSerial = value; }
        }

        private string mBatterySerial;
        [Category("Bike ID"), Description("Battery Serial Number")]
        public string BatterySerial
        {
            get { return mBatterySerial; }
            set { mBatterySerial = value; }
        }

        /// <summary>
        /// Model year is kept as text, so an empty or non-numeric entry is stored unchanged; any
        /// caller that needs a number must parse it itself.
        /// </summary>
        private string mYear;
        [Category("Bike ID"), Description("Bike Model Year")]
        public string ModelYear
        {
            get {return mYear;}
            set {mYear=value;}
        }

        private string mModel;
        [Category("Bike ID"), Description("Bike Model")]
        public string Model
        {
            get {return mModel;}
            set {mModel=value;}
        }

        private string mName;
        [Category("Bike ID"), Description("Customer Name")]
        public string Name
        {
            get {return mName;}
            set {mName=value;}
        }
        #endregion

        /// <summary>
        /// These properties sit outside the Bike ID region and are grouped under their own Dyno
        /// Status category in a property grid.
        /// </summary>
        private string opName;
        [Category("Dyno Status"), Description("Operator Name")]
        public string OperatorName
        {
            get { return opName; }
            set { opName = value; }
        }
        /// <summary>
        /// Temperature is stored as free text with no unit attached, so whatever the operator types
        /// is what is kept.
        /// </summary>
        private string ambTemp;
        [Category("Dyno Status"), Description("Ambient Room Temperature")]
        public string AmbientTemp
        {
            get { return ambTemp; }
            set { ambTemp = value; }
        }
    }
}

using System;

namespace LanvoNex
{
    /// <summary>
    /// Turns one packet into 13 scaled readings, one per sensorIndex slot.
    /// </summary>
    public class OBPacketParser
    {
        /// <summary>
        /// This must equal the number of sensorIndex members.
        /// </summary>
        private static int mSensorCount = 13;

        public int[] statusPacket;
        public OBSensor[] mData;

        public OBPacketParser(int nPacketSize)
        {
            // This must match OBPacketHandler.RxBufferLength (36).
            statusPacket = new int[nPacketSize];
            mData = new OBSensor[mSensorCount];





            // note - arduino sketch contains a pdf of app note where these numbers came from.
            // looked up all sensor specs and made an ideal DC to values conversion.  no
            // claims of accuracy.






            // adc known at this time to be 10 bit, or 0-1024 counts.


            // adc to throttle pedal volts - throttle pedal 0-5V ( max comes from hall spec?? )
            mData[(int)sensorIndex.throttleVoltsCounts] = new OBSensor(5.0, 0, 0.001f, "Throttle Volts", "V" );

            // adc to motor amps - motor amps is 0-35a standard - this doesnt support larger motors
            //                     which may use a differnet sheild design ,
            mData[(int)sensorIndex.motorAmpsCounts] = new OBSensor(100.0, 0, 0.1f, "Motor Amps", "A");



            // adc to battery volts - battery volt is scaled in shield to (0-50)
            mData[(int)sensorIndex.batteryVoltsCounts] = new OBSensor(50.0, 0, 0.001f, "Battery Volts", "V");

            // adc to motor temperature - motor temp needs to be looked up in thermistor curve
            mData[(int)sensorIndex.motorTempCounts] = new OBSensor(100.0, -40, 0.1f, "Motor Temp", "C");

            // adc to battery temperature - battery temp needs to be looked up in thermistor curve
            mData[(int)sensorIndex.batteryTempCounts] = new OBSensor(100.0, -40, 0.1f, "Battery Temp", "C");


            // device temp - adc to temp c
            mData[(int)sensorIndex.driverTempCounts] = new OBSensor(100.0, -40, 0.1f, "Driver Temp", "C");

            // drain amps - drain amps conversion scaled in shield
            mData[(int)sensorIndex.drainAmpsCounts] = new OBSensor(25.0, 0, 0.1f, "Drain Amps", "A");

            // charge amps - self contained in shield
            mData[(int)sensorIndex.chargeAmpsCounts] = new OBSensor(10.0, 0, 0.001f, "Charge Amps", "A");




            // system state ( comes from directly coming from device )

            // charge - percent - need s lookup for algorithm and unsmoothed value, but this is a
            // nice estimate ( currently unknown if those are high impedance, low impedance, 12, or 24V
            // pins )
            mData[(int)sensorIndex.chargeCounts] = new OBSensor(100.0, 0, 0.1f, "Charge", "%");

            // speed - r.p.m.
            mData[(int)sensorIndex.speedCounts] = new OBSensor(5000.0, 0, 1, "RPM", "RPM");

            // throttle command - counts
            mData[(int)sensorIndex.throttleCounts] = new OBSensor(1024.0, 0, 1, "Throttle PWM", "counts");


            // sw version
            mData[(int)sensorIndex.swVersion] = new OBSensor(1000.0, 0, 1, "Software Version", " ");

            // current limit
            mData[(int)sensorIndex.limit] = new OBSensor(1000.0, 0, 0.001f, "Current Limit" , " " );
        }

        public void parsePacket(int[] nPacket)
        {
            int rawValue = 0;




            // The first nine sensorIndex slots, throttleVoltsCounts through chargeCounts, are
            // big-endian words: slot j is at bytes 2+2j and 3+2j. After the loop, bytes 21-26 and
            // 29-30 are read. Bytes 0, 1, 20, 27, 28 and 31-35 feed no reading.
            for (int j = 0; j < 9; j++) { //raw conversion 18 chars // 9 words
                if (j == (int)sensorIndex.driverTempCounts || j == (int)sensorIndex.motorTempCounts || j == (int)sensorIndex.batteryTempCounts)
                {
                    // The Int16 cast makes temperature words signed. For example, bytes 255 and
                    // 133 give 65413, which becomes -123, shown as -12.3 C.
                    rawValue = (Int16)(nPacket[2 + (2 * j)] * 256 + nPacket[2 + (2 * j) + 1]);
                }
                else
                {
                    // Other words stay unsigned, from 0 to 65535.
                    rawValue = nPacket[2 + (2 * j)] * 256 + nPacket[2 + (2 * j + 1)];
                }

                mData[j].updateValue(rawValue);    //temperature values are signed int16

            }

            // speed
            mData[(int)sensorIndex.speedCounts].updateValue(nPacket[23] * 256 + nPacket[24]);

            // pwm
            mData[(int)sensorIndex.throttleCounts].updateValue(nPacket[29] * 256 + nPacket[30]);

            // software version
            mData[(int)sensorIndex.swVersion].updateValue(nPacket[21] * 256 + nPacket[22]);


            // current limit
            mData[(int)sensorIndex.limit].updateValue(nPacket[25] * 256 + nPacket[26]);
        }
    }

    public class OBSensor
    {
        public int rawValue;
        public double Value;

        public double Max;
        public double Min;
        public double Scale;

        public string Name;
        public string Units;



        public OBSensor(double nMax, double nMin, double nScale, string nName, string nUnits)
        {
            Max = nMax;
            Min = nMin;
            Scale = nScale;

            Name = nName;
            Units = nUnits;
        }

        /// <summary>
        /// Only Scale is used. For example, motor amps raw 123 × 0.1 gives 12.3 A, and throttle
        /// volts raw 4200 × 0.001 gives 4.2 V.
        /// </summary>
        public void updateValue(int nRawVal)
        {
            rawValue = nRawVal;
            Value = nRawVal * Scale;

        }

        public double Val
        {
            get
            {
                return Value;
            }
            set
            {
                Value = value;
            }
        }



    }
}

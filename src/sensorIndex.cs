namespace LanvoNex
{
    // slots of OBPacketParser.mData; the first nine are the words at packet bytes 2-19, in order
    public enum sensorIndex
    {
        throttleVoltsCounts,
        motorAmpsCounts,
        batteryVoltsCounts,
        motorTempCounts,
        batteryTempCounts,
        driverTempCounts,
        drainAmpsCounts,
        chargeAmpsCounts,
        chargeCounts,
        /// <summary>
        /// From speedCounts on, the parser reads fixed byte offsets, not the word loop.
        /// </summary>
        speedCounts,
        throttleCounts,
        swVersion,
        limit
    }
}

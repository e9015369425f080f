/*
 * Integrates discharge and charge current over wall-clock time into amp-hour totals. Construct the
 * object or call reset to start the clock, then call update repeatedly. Each call multiplies the
 * current by the hours since the previous call.
 */
using System;

namespace LanvoNex
{
	public class OBDataLogger
	{		
		double m_currentAmps;
		double m_currentChargeAmps;
		double m_Ah;
		double m_ChgAh;
		double m_AmpAcc;
		double m_ChargeAmpAcc;
		TimeSpan m_totalTime;
		DateTime m_prevTime;
		DateTime m_startTime;

		public OBDataLogger()
		{
			reset();
		}
		
		public void update(double f_amps, double f_chargeAmps)
		{
			TimeSpan delta = (DateTime.Now - m_prevTime);
			m_currentAmps = f_amps;
			m_currentChargeAmps = f_chargeAmps;
			// The published totals are copied before this call's interval is added, so Ah and
			// ChgAh trail the accumulators by one update. For example, 2 A over 0.5 h adds 1 Ah
			// that appears only on the next call.
			m_Ah = m_AmpAcc;
			m_ChgAh = m_ChargeAmpAcc;
			if (f_amps > 0)
			{
				m_AmpAcc += f_amps * delta.TotalHours;
				m_totalTime += delta;
			}
			// Charge current counts only above 0.3 A, so smaller readings add neither amp-hours
			// nor time.
			if(f_chargeAmps > .3)
			{
				m_ChargeAmpAcc += f_chargeAmps * delta.TotalHours;
				m_totalTime += delta;
			}
			
			m_prevTime = DateTime.Now;
		}
		
		public void reset()
		{
			m_startTime = DateTime.Now;
			m_prevTime = DateTime.Now;
			m_totalTime = TimeSpan.Zero;
			m_Ah = 0;
			m_AmpAcc = 0;
			m_currentAmps = 0;
			m_ChgAh = 0;
			m_ChargeAmpAcc = 0;
			m_currentChargeAmps = 0;
		}
		
		public double amps
		{
			get{return m_currentAmps;}
		}

		public double Ah
		{
			get{return m_Ah;}
		}

		public TimeSpan time
		{
			get{return m_totalTime;}
		}
		
		public double ChgAh
		{
			get{return m_ChgAh;}
		}
	}
}

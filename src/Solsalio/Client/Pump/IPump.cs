/*
 * Declares the contract a pump driver offers the client. A pump can be initialized either over a
 * serial port with a mode or by serial number. It can dispense, prime, empty or repeat doses while
 * callers read its status, its totalizer and the last requested and dispensed amounts. Dose and
 * measurement calls carry a concentration in mg per ml, and completion is reported through an
 * event.
 */
using Solsalio.Common;
using System;
using System.IO.Ports;

namespace Solsalio.Client.Pump
{
    public interface IPump
    {
        #region properties

        void SetPumpNumber(int pumpNumber);

		double GetLastRequestedAmount();
        double GetLastDispensedAmount();

        int GetCurrentTotalizerValue();
		void ClearTotalizer();
        #endregion

        #region function

        /// <summary>
        /// There are two ways to initialize: one binds a serial port and a pump mode, the other
        /// identifies the pump only by serial number.
        /// </summary>
        void Initialize(SerialPort poCOMControl, MethEnumerators.PumpModes peMode);
		void Initialize(string serialNumber);

        void Dispense(double pdDispenseVolume, double pdblMgsPerMl);

        double CalculateVolume(double pdblMgs, double piMgsPerMl);

        string Prime(long plPrimeTime);

        void EmptyPump(long plEmptyTime);

        void SetDirection(MethEnumerators.PumpDirections pePumpDirection);

        string GetStatus();
        MethEnumerators.PumpStatuses GetStatusId();

        void Abort();

        void RepeatDispense(long plRepeatNumber);

        string GetInputBuffer();

        void ClearInputBuffer();

        #endregion

        #region properties

        long PrimeTime { get; set; }          

        double Volume { get; }

        string Server { get; set; }

        string WorkstationName { get; set;}

        void InsertPumpActivity(string dbgTxt, int pumpActivityTypeID);

        int UserID { get; set; }

        MethEnumerators.PumpModes Mode { get; set; }

        bool PumpIsReady { get; }

        bool CancelPump { get; set; }

        MethEnumerators.PumpTypes PumpType { get; }

        string GetPumpResponse { get; }

        #endregion

        #region function

        void Dispose(bool disposing);      

        double Measured(double amountMeasured, double mgPerMl);
        /// <summary>
        /// This overload adds a step count to the measured amount and concentration.
        /// </summary>
        double Measured(double amountMeasured, long numberOfSteps, double mgPerMl);

        void BubbleClear();

        void ClearFaults();

        /// <summary>
        /// Both overloads compute the mgs still needed for a partial dose. This one works from a
        /// totalizer value, volume and concentration, and the next from requested and dispensed
        /// mgs.
        /// </summary>
        double calcMgsStillNeededForPartialDose(int totalizerValue, double DispenseVolume, double MgsperMl);

        double calcMgsStillNeededForPartialDose(double RequestedMgs, double DispensedMgs, double MgsperMl);

        #endregion

        #region event
        long LastNumberOfStrokesOrMicrosteps { get; set; }
        event EventHandler<PumpCompleatedEventArgs> PumpCompleatedEvent;
        #endregion
    }
}

namespace Calibration
{
	/// <summary>
	/// The calibration settings.
	/// </summary>
	internal class CalibrationSettings
	{
		/// <summary>
		/// The singleton instance of the settings.
		/// </summary>
		private static CalibrationSettings instance;

		/// <summary>
		/// SampleCount, Offset, Delay and Threshold are not set in the constructor, so they start
		/// at zero and Inverted starts false.
		/// </summary>
		public bool AutoCalibrate;
		public int SampleCount;
		public float XScale;
		public float YScale;
		public int Offset;
		public int Delay;
		public float Threshold;
		public float Gain;
		public float Smoothing;
		public bool Inverted;


		#region Settings

		/// <summary>
		/// Initializes a new instance of the <see cref="CalibrationSettings"/> class. 
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private CalibrationSettings()
		{
			// Default settings
			this.AutoCalibrate = true;
			this.XScale = 2f;
			this.YScale = 2f;
			// Gain and Smoothing start at 1 rather than zero, so using either one as a multiplier
			// leaves the input unchanged by default.
			this.Gain = 1f;
			this.Smoothing = 1f;
		}
		#endregion
		#region Singleton
		/// <summary>
		/// Gets the singleton instance of the settings.
		/// </summary>
		/// <returns>
		/// Returns the singleton instance of the settings
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CalibrationSettings GetInstance()
		{
			// The static constructor creates the instance before the first access, so this never
			// returns null; all callers share it.
			return instance;
		}
		/// <summary>
		/// Initializes static members of the <see cref="CalibrationSettings"/> class. 
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static CalibrationSettings()
		{
			instance = new CalibrationSettings();
		}

		#endregion
	}
}

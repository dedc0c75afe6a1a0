namespace Tuning
{
	/// <summary>
	/// The tuning options.
	/// </summary>
	internal class TuningOptions
	{
		/// <summary>
		/// The singleton instance of the settings.
		/// </summary>
		private static TuningOptions instance;

		/// <summary>
		/// Fields left out of the constructor default to zero or false, so MaxJumps starts at zero
		/// and Vibration starts off.
		/// </summary>
		public int MaxJumps;
		public int ScoreMultiplier;
		public bool AutoRepeat;
		public float Sensitivity;
		public bool InvertY;
		public float Friction;
		public bool Vibration;


		#region Settings

		/// <summary>
		/// Initializes a new instance of the <see cref="TuningOptions"/> class. 
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private TuningOptions()
		{
			// Default settings
			this.ScoreMultiplier = 1;
			this.AutoRepeat = true;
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
		public static TuningOptions GetInstance()
		{
			// Every caller gets the same shared instance, and a change made through one reference
			// shows through all of them.
			return instance;
		}
		/// <summary>
		/// Initializes static members of the <see cref="TuningOptions"/> class. 
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static TuningOptions()
		{
			instance = new TuningOptions();
		}

		#endregion
	}
}

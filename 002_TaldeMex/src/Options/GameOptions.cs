namespace Options
{
	/// <summary>
	/// The game options.
	/// </summary>
	internal class GameOptions
	{
		/// <summary>
		/// The singleton instance of the settings.
		/// </summary>
		private static GameOptions instance;

		/// <summary>
		/// Fields not set in the constructor keep the C# defaults: zero for numbers, false for
		/// flags. Lives, SaveSlots and StartLevel therefore start at zero.
		/// </summary>
		public int StartLevel;
		public int Brightness;
		public float MusicScale;
		public float SfxScale;
		public int Difficulty;
		public string PlayerName;
		public bool SoundEnabled;
		public int GameSpeed;
		public float StartStamina;
		public float MaxStamina;
		public int Lives;
		public bool Fullscreen;
		public bool ShowHints;
		public int Players;
		public int Retries;
		public int SaveSlots;


		#region Settings

		/// <summary>
		/// Initializes a new instance of the <see cref="GameOptions"/> class. 
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private GameOptions()
		{
			// Default settings
			this.PlayerName = "";
			this.SoundEnabled = true;
			this.GameSpeed = 1;
			// StartStamina begins below MaxStamina (50 against 80), but nothing here keeps it from
			// being set higher.
			this.StartStamina = 50f;
			this.MaxStamina = 80f;
			this.Players = 1;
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
		public static GameOptions GetInstance()
		{
			// The static constructor has already run before this returns, so the result is never
			// null and every caller shares one mutable object.
			return instance;
		}
		/// <summary>
		/// Initializes static members of the <see cref="GameOptions"/> class. 
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static GameOptions()
		{
			// The runtime runs a static constructor once per application domain, so only one
			// instance is created even under concurrent access.
			instance = new GameOptions();
		}

		#endregion
	}
}

/*
 * Static facade that forwards progress calls to a single IProgressReport set by Initialize; while
 * none is set every call does nothing and ProgressValue reads 0. Rate, IncreaseRate, Value and
 * StartValue are shared per-phase state: SetNextPhase clears the increase and value and records
 * the reporter's current progress as the new start. EndProgress clears the reporter, so later
 * calls are ignored until Initialize is called again.
 */
namespace DalmeVik.Config.Items
{
	public class ProgressReporter
	{
		static IProgressReport _IProgress;
		static int _Rate;
		static float _IncreaseRate;
		static float _Value;
		static int _StartValue;

		public static int Rate
		{
			get { return _Rate; }
			private set { _Rate = value; }
		}

		public static float IncreaseRate
		{
			get { return _IncreaseRate; }
			set { _IncreaseRate = value; }
		}

		public static float Value
		{
			get { return _Value; }
			set { _Value = value; }
		}

		public static int StartValue
		{
			get { return _StartValue; }
			private set { _StartValue = value; }
		}

		public static int ProgressValue
		{
			get
			{
				return _IProgress == null ? 0 : _IProgress.GetProgressValue();
			}
			set
			{
				if (_IProgress == null)
					return;
				_IProgress.SetProgressValue(value);
			}
		}

		#region Methods
		/// <summary>
		/// Resets all shared state, including the reporter, before the public overload installs the
		/// new one.
		/// </summary>
		private static void Initialize()
		{
			_IProgress = null;
			_Rate = 0;
			_IncreaseRate = 0;
			_Value = 0;
			_StartValue = 0;
		}

		public static void Initialize(IProgressReport iProgress)
		{
			Initialize();
			_IProgress = iProgress;
		}

		public static void BeginProgress(string comment)
		{
			BeginProgress(comment, 0);
		}

		public static void BeginProgress(string comment, int rate)
		{
			if (_IProgress != null)
			{
				_IProgress.BeginProgress(comment);
				// Rate changes only when a reporter exists; without one the previous rate stays.
				ProgressReporter.Rate = rate;
			}
		}

		public static void SetNextPhase(string comment)
		{
			SetNextPhase(comment, 0);
		}

		public static void SetNextPhase(string comment, int rate)
		{
			if (_IProgress != null)
			{
				_IProgress.SetNextPhase(comment);
				ProgressReporter.IncreaseRate = 0;
				ProgressReporter.Value = 0;
				// Read from the reporter after SetNextPhase has been forwarded; for example, if
				// the reporter stands at 40, the new phase starts at 40.
				ProgressReporter.StartValue = ProgressReporter.ProgressValue;
				ProgressReporter.Rate = rate;
			}
		}

		public static void EndProgress()
		{
			if (_IProgress != null)
			{
				_IProgress.EndProgress();
			}
			// Cleared even when it was already null, so EndProgress can be called more than once.
			_IProgress = null;
		}
		#endregion
	}
}

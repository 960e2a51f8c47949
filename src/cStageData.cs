using System.Collections.Generic;

namespace EnemyData
{
	/// <summary>
	/// One stage's waves, made by one rule from its chapter (1..3) and stage (1..30): a stage
	/// sends the bacteria met so far, newest last, in a few rounds that grow with the stage; the
	/// last round comes after a warning, and a final step ends it. Stages 5, 15 and 25 of each
	/// chapter have gold fever.
	/// </summary>
	public class cStageData
	{
		/// <summary>
		/// For eBarteriaNUMBER 1..29, the stage (counted 1..90 over the chapters) whose clear unlocks
		/// it in the institute; it first comes out on that stage. Its strength grows with it.
		/// </summary>
		static readonly int[] _firstStage = { 0, 1, 31, 45, 61, 73, 4, 37, 66, 68, 18, 40, 64, 76, 6, 34, 71, 13, 47, 73, 9, 23, 26, 60, 30, 80, 62, 55, 50, 32 };

		public List<cWaveStep> _steps = new List<cWaveStep>();
		public bool _goldFever;

		public cStageData(int chapter, int stage)
		{
			int number = (chapter - 1) * 30 + stage;
			List<eBarteriaNUMBER> kinds = new List<eBarteriaNUMBER>();
			for (int n = number; n >= 1; n--)
			{
				for (int k = 1; k < _firstStage.Length; k++)
				{
					if (_firstStage[k] == n)
						kinds.Add((eBarteriaNUMBER)k);
				}
			}

			int rounds = 1 + chapter + (stage - 1) / 10;
			int count = 2 + chapter + stage / 5;
			for (int r = 0; r < rounds; r++)
			{
				if (r == rounds - 1)
					_steps.Add(new cWarning());
				_steps.Add(new cAppear { _kind = kinds[(rounds - 1 - r) % kinds.Count], _count = count, _appearCount = r });
				if (r < rounds - 1)
				{
					_steps.Add(new cIfNextRound());
					_steps.Add(new cIfTime());
				}
			}
			_steps.Add(new cFinal());
			_goldFever = stage % 10 == 5;
		}

		public static float _Hp(eBarteriaNUMBER number) { return 100 + 5 * _Stage(number); }
		public static float _Damage(eBarteriaNUMBER number) { return 5 + _Stage(number) / 10; }
		public static float _Gold(eBarteriaNUMBER number) { return 10 + _Stage(number) / 5; }

		static int _Stage(eBarteriaNUMBER number)
		{
			return (int)number < _firstStage.Length ? _firstStage[(int)number] : 90;
		}
	}
}

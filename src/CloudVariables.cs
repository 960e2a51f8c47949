/*
 * Static arrays hold one snapshot of game progress that every instance and static method shares.
 * The "_Save" methods fill the arrays from PlayerPrefs or from live managers such as cRoot,
 * cCharacterInfoManager and cManagerMainScene. The "_Load" methods write the arrays back into
 * PlayerPrefs, and some of them also into live objects. Awake must run before any static method,
 * because until then every array is null and each call throws NullReferenceException. Most slots
 * use -1 for "nothing stored", and the matching "_Load" method then skips that slot or writes an
 * empty value.
 */
using UnityEngine;
using System.Globalization;

/// <summary>
/// The arrays are static, so every instance shares them; a second instance's Awake would replace
/// them with new zero-filled arrays and discard whatever was captured.
/// </summary>
public class CloudVariables : MonoBehaviour {

	/// <summary>
	/// Slot 0 is force, 1 ruby, 2 coin and 3 coupon, the order that _SetMoney and _LoadMoneyDate
	/// both use.
	/// </summary>
	public static int[] _Money{ get; set; }
	/// <summary>
	/// Slots 0 to 5 hold one bar level each, or -1 when no key is stored; slot 6 holds the
	/// BarUseKey value, which defaults to 0 instead.
	/// </summary>
	public static int[] _BarLevel{ get; set; }
	public static int[] _MushLevel{ get; set; }
	/// <summary>
	/// Runs parallel to _MushLevel: the same index names the same mushroom room, and both slots are
	/// -1 together when the room is not open.
	/// </summary>
	public static int[] _MushGauge{ get; set; }
	/// <summary>
	/// Three groups of 30 stages, stored flat at index group*30+stage; each value is 0 (nothing), 1
	/// (open), 2 (clear) or 3 (perfect clear).
	/// </summary>
	public static int[] _Stage{ get; set; }
	/// <summary>
	/// Per-farm code: 0 nothing stored, 1 opened, and 2 to 5 for a culture of type 1 to 4 running
	/// on that farm.
	/// </summary>
	public static int[] _Farm{ get; set; }
	public static int[] _Kind{ get; set; }
	/// <summary>
	/// Flat layout of eight slots: a header for each of three jobs, followed by its room values.
	/// Headers sit at 0, 2 and 5, so slot 1 is job 0's room, slots 3-4 are job 1's rooms and slots
	/// 6-7 are job 2's. A header is 0 when running and -1 when not.
	/// </summary>
	public static int[] _Job{ get; set; }
	/// <summary>
	/// Holds the raw stored text rather than a number; the text "-1" means no value is stored.
	/// </summary>
	public static string[] _Pickconut{ get; set; }
	public static int[] _Achlevel{ get; set; }
	public static int[] _Achcount{ get; set; }
	/// <summary>
	/// 0 when that tutorial flag is set and -1 when it is not; the six slots map onto _eScenePlace
	/// values with one value skipped.
	/// </summary>
	public static int[] _Tutorial{ get; set; }
	/// <summary>
	/// Slot i belongs to the key suffix i+4; 0 means bought and -1 means not bought.
	/// </summary>
	public static int[] _BattleDeckBuy{ get; set; }
	public static int[] _ShopLife{ get; set; }

	/// <summary>
	/// The sizes set here control how many keys the Length-bounded loops visit. The stage loops are
	/// fixed at 3×30 and _LoadJobDate is fixed at slots 0-7, so _Stage must keep 90 slots and _Job
	/// must keep 8.
	/// </summary>
	void Awake()
	{
		_Money = new int[4];
		_BarLevel = new int[7];
		_MushLevel = new int[18];
		_MushGauge = new int[18];
		_Stage = new int[90];
		_Farm = new int[12];
		_Kind = new int[4];
		_Job = new int[8];
		_Pickconut = new string[1];
		_Achlevel = new int[14];
		_Achcount = new int[14];
		_Tutorial = new int[6];
		_BattleDeckBuy = new int[4];
		_ShopLife = new int[1];
	}

	/// <summary>
	/// Only fills _Money in slot order; cRoot and PlayerPrefs stay unchanged until _LoadMoneyDate
	/// runs.
	/// </summary>
	public static void _SetMoney(int force, int ruby,int coin, int coupon)
	{
		_Money[0] = force;
		_Money[1] = ruby;
		_Money[2] = coin;
		_Money[3] = coupon;

	}
	/// <summary>
	/// Copies the four slots into cRoot's totals first, then writes those totals to PlayerPrefs as
	/// decimal strings, so the live totals and the stored values end up the same.
	/// </summary>
	public static void	_LoadMoneyDate()
	{
		cRoot._GetInst ()._totalForce =	_Money[0];
		cRoot._GetInst ()._totalRuby = _Money[1];
		cRoot._GetInst ()._totalCoin = _Money[2];
		cRoot._GetInst ()._totalCoupon =  _Money[3];

		PlayerPrefs.SetString( _eDateKey.Forcekey.ToString(), cRoot._GetInst ()._totalForce.ToString());
		PlayerPrefs.SetString( _eDateKey.Rubykey.ToString(), cRoot._GetInst ()._totalRuby.ToString());
		PlayerPrefs.SetString( _eDateKey.GoldKey.ToString(), cRoot._GetInst ()._totalCoin.ToString());
		PlayerPrefs.SetString( _eDateKey.CouponKey.ToString(), cRoot._GetInst ()._totalCoupon.ToString());
	}


	/// <summary>
	/// Writes each slot under its own key, skipping slots that hold -1; a skipped key keeps
	/// whatever PlayerPrefs already held.
	/// </summary>
	public static void _LoadBarDate()
	{
		if(_BarLevel[0] != -1)
		{
			PlayerPrefs.SetString(_eDateKey.NormalKey.ToString(), _BarLevel[0].ToString());
		}
		if(_BarLevel[1] != -1)
		{
			PlayerPrefs.SetString(_eDateKey.SpikyKey.ToString(), _BarLevel[1].ToString());
		}
		if(_BarLevel[2] != -1)
		{
			PlayerPrefs.SetString(_eDateKey.LightningKey.ToString(), _BarLevel[2].ToString());
		}
		if(_BarLevel[3] != -1)
		{
			PlayerPrefs.SetString(_eDateKey.DropletKey.ToString(),_BarLevel[3].ToString());
		}
		if(_BarLevel[4] != -1)
		{
			PlayerPrefs.SetString(_eDateKey.BatKey.ToString(),_BarLevel[4].ToString());
		}
		if(_BarLevel[5] != -1)
		{
			PlayerPrefs.SetString(_eDateKey.SwordKey.ToString(),_BarLevel[5].ToString());
		}
		if(_BarLevel[6] != -1)
		{
			PlayerPrefs.SetString(_eDateKey.BarUseKey.ToString(),_BarLevel[6].ToString());
		}
	}



	/// <summary>
	/// A key that is missing reads back as an empty string, which sets -1. Stored text that is not
	/// numeric makes int.Parse throw FormatException. Example: NormalKey "3" with SpikyKey missing
	/// gives _BarLevel[0]=3 and _BarLevel[1]=-1.
	/// </summary>
	public static void _SetBarInfo()
	{
		string[] str = new string[7];
		str[0] = PlayerPrefs.GetString(_eDateKey.NormalKey.ToString());
		str[1] = PlayerPrefs.GetString(_eDateKey.SpikyKey.ToString());
		str[2] = PlayerPrefs.GetString(_eDateKey.LightningKey.ToString());
		str[3] = PlayerPrefs.GetString(_eDateKey.DropletKey.ToString());
		str[4] = PlayerPrefs.GetString(_eDateKey.BatKey.ToString());
		str[5] = PlayerPrefs.GetString(_eDateKey.SwordKey.ToString());
		
		if(str[0] != string.Empty)
		{
			_BarLevel[0] = int.Parse(str[0]);
		}else{
			_BarLevel[0] = -1;
		}
		if(str[1] != string.Empty)
		{
			_BarLevel[1] = int.Parse(str[1]);
		}else{
			_BarLevel[1] = -1;
		}
		if(str[2] != string.Empty)
		{
			_BarLevel[2] = int.Parse(str[2]);
		}else{
			_BarLevel[2] = -1;
		}
		if(str[3] != string.Empty)
		{
			_BarLevel[3] = int.Parse(str[3]);
		}else{
			_BarLevel[3] = -1;
		}	
		if(str[4] != string.Empty)
		{
			_BarLevel[4] = int.Parse(str[4]);
		}else{
			_BarLevel[4] = -1;
		}	
		if(str[5] != string.Empty)
		{
			_BarLevel[5] = int.Parse(str[5]);
		}else{
			_BarLevel[5] = -1;
		}

		// Slot 6 defaults to 0 rather than -1, so after this method _LoadBarDate always writes
		// BarUseKey back.
		str[6] = PlayerPrefs.GetString(_eDateKey.BarUseKey.ToString());
		if(str[6] != string.Empty)
		{
			_BarLevel[6] = int.Parse(str[6]);
		}else{
			_BarLevel[6] = 0;
		}

	}



	/// <summary>
	/// Each room key is the key name followed by the _eMushRoomNUMBER name of the index. The gauge
	/// is written whenever the level is not -1, because _SaveMushDate marks both arrays -1
	/// together.
	/// </summary>
	public static void	_LoadMushDate()
	{
		for (int i = 0; i < _MushLevel.Length; ++i) 
		{
			if(_MushLevel[i] != -1)
			{
				string str_Level = string.Format("{0}{1}",_eDateKey.LevelKey,(_eMushRoomNUMBER)i);
				string str_Guage = string.Format("{0}{1}",_eDateKey.GaugeKey,(_eMushRoomNUMBER)i);
	
				PlayerPrefs.SetString(str_Level,  _MushLevel[i].ToString());
				PlayerPrefs.SetString(str_Guage,  _MushGauge[i].ToString());
	
			}
		}


		
	}

	/// <summary>
	/// Reads level and gauge from the live mushroom info at each index; a room that is not open
	/// gets -1 in both arrays, so _LoadMushDate will skip it.
	/// </summary>
	public static void	_SaveMushDate()
	{
		for (int i = 0; i < _MushLevel.Length; ++i) 
		{
			if(cCharacterInfoManager._GetInst()._GetMushRoomInfo (i)._Open () == true)
			{
				_MushLevel[i] = cCharacterInfoManager._GetInst()._GetMushRoomInfo (i)._GetLevel ();
				_MushGauge[i] = cCharacterInfoManager._GetInst()._GetMushRoomInfo (i)._GetGauge ();
			}else{
				_MushLevel[i] = -1;
				_MushGauge[i] = -1;
			}
		}
	}

	/// <summary>
	/// The key is "group_stage", counted from 1: i=1, j=4 gives "2_5", read from slot 34. A value
	/// of 1-3 writes the matching _eDateKey name, and 0 or any other value writes nothing, leaving
	/// that key as it was.
	/// </summary>
	public static void _LoadStageDate()
	{
		for(int i=0; i < 3;i++)
		{
			for(int j=0;j<30;j++)
			{
				string title = string.Format("{0}{1}{2}",(i+1).ToString(), "_", (j+1).ToString());
				switch( _Stage[i * 30 + j] )
				{
				case 0:
					break;
				case 1:
				{
					PlayerPrefs.SetString(title, _eDateKey.StageOpen.ToString());
				}
					break;
				case 2:
				{
					PlayerPrefs.SetString(title, _eDateKey.StageClear.ToString());
				}
					break;
				case 3:
				{
					PlayerPrefs.SetString(title, _eDateKey.StagePerfectClear.ToString());
				}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Reverses _LoadStageDate: the stored text is compared with the three _eDateKey names, and a
	/// missing key or any other text gives 0.
	/// </summary>
	public static void _SaveStageDate()
	{
		for(int i=0; i < 3;i++)
		{
			for(int j=0;j<30;j++)
			{
				string title = string.Format("{0}{1}{2}", (i+1).ToString(), "_", (j+1).ToString());
				string str = PlayerPrefs.GetString(title);
				if(str == _eDateKey.StageOpen.ToString())
				{
					_Stage[(i * 30) + j] = 1;
				}
				else if(str == _eDateKey.StageClear.ToString())
				{
					_Stage[(i * 30) + j] = 2;
				}
				else if(str == _eDateKey.StagePerfectClear.ToString())
				{
					_Stage[(i * 30) + j] = 3;
				}
				else{
					_Stage[(i * 30) + j] =  0;
				}
			}
		}

	}

	/// <summary>
	/// First sets 1 or 0 depending on whether the farm key holds any text. The "_Compensation" key
	/// then overrides that with 2-5 when it names a culture. A culture therefore gives 2-5 even if
	/// the plain farm key is empty.
	/// </summary>
	public static void _SaveFarmDate()
	{
		for(int i=0; i<_Farm.Length; i++)
		{
			string key = string.Format("{0}{1}",_eDateKey.Farm.ToString(), ((cFarm._FarmNumber)i).ToString());
			string value = PlayerPrefs.GetString(key);
			if(value != string.Empty)
			{
				_Farm[i] = 1;
			}else{
				_Farm[i] = 0;
			}


			string valuekey = string.Format("{0}{1}{2}",_eDateKey.Farm.ToString(), ((cFarm._FarmNumber)i).ToString(), "_Compensation");
			string valuekeystr = PlayerPrefs.GetString(valuekey);

			// Text matching none of the four cases leaves the 0 or 1 set above.
			switch(valuekeystr)
			{
			case "cFarmManager+cCulture1":
			{
				_Farm[i] = 2;
			}break;
			case "cFarmManager+cCulture2":
			{
				_Farm[i] = 3;
			}break;
			case "cFarmManager+cCulture3":
			{
				_Farm[i] = 4;
			}break;
			case "cFarmManager+cCulture4":
			{
				_Farm[i] = 5;
			}break;
			}
		}
	}

	/// <summary>
	/// For codes 2 to 5 it also writes the culture name and an end time counted from this call, not
	/// from when the culture first started. Example: code 3 at 10:00 stores 15:00. Code 0 writes
	/// nothing.
	/// </summary>
	public static void _LoadFarmDate()
	{
		for(int i=0; i<_Farm.Length; i++)
		{
			string key = string.Format("{0}{1}",_eDateKey.Farm.ToString(), ((cFarm._FarmNumber)i).ToString());

			string valuekey = string.Format("{0}{1}{2}",_eDateKey.Farm.ToString(), ((cFarm._FarmNumber)i).ToString(), "_Compensation");
			string timekey = string.Format("{0}{1}{2}",_eDateKey.Farm.ToString(), ((cFarm._FarmNumber)i).ToString(), "_Time");

			System.DateTime time = System.DateTime.Now;
			switch(_Farm[i])
			{
			case 0:
			{

			}break;
			case 1:
			{
				PlayerPrefs.SetString(key, "True");
			}break;
			case 2:
			{
				// 3600 seconds is 1 hour.
				System.DateTime endTime = time.Add(new System.TimeSpan(0,0, 3600));
				
				PlayerPrefs.SetString(key, "True");
				PlayerPrefs.SetString(valuekey, "cFarmManager+cCulture1");
				// Written in the invariant culture, as the reader of "_Time" parses it.
				PlayerPrefs.SetString(timekey, endTime.ToString(CultureInfo.InvariantCulture));
			}break;
			case 3:
			{
				// 18000 seconds is 5 hours.
				System.DateTime endTime = time.Add(new System.TimeSpan(0,0, 18000));
				
				PlayerPrefs.SetString(key, "True");
				PlayerPrefs.SetString(valuekey, "cFarmManager+cCulture2");
				PlayerPrefs.SetString(timekey, endTime.ToString(CultureInfo.InvariantCulture));
			}break;
			case 4:
			{
				// 43200 seconds is 12 hours.
				System.DateTime endTime = time.Add(new System.TimeSpan(0,0, 43200));
				
				PlayerPrefs.SetString(key, "True");
				PlayerPrefs.SetString(valuekey, "cFarmManager+cCulture3");
				PlayerPrefs.SetString(timekey, endTime.ToString(CultureInfo.InvariantCulture));
			}break;
			case 5:
			{
				// 86400 seconds is 24 hours.
				System.DateTime endTime = time.Add(new System.TimeSpan(0,0, 86400));
				
				PlayerPrefs.SetString(key, "True");
				PlayerPrefs.SetString(valuekey, "cFarmManager+cCulture4");
				PlayerPrefs.SetString(timekey, endTime.ToString(CultureInfo.InvariantCulture));
			}break;
			}

		}
		
	}

	/// <summary>
	/// The farm manager's _lisfkind must hold at least as many entries as _Kind, otherwise the
	/// indexer throws.
	/// </summary>
	public static void _SaveKindDate()
	{
		for(int i=0; i<_Kind.Length; i++)
		{
			_Kind[i] = cManagerMainScene._GetInst()._farmManager._lisfkind[i]._GetCount();
		}
	}

	/// <summary>
	/// Writes every slot without a -1 check, so a count of 0 overwrites any stored count.
	/// </summary>
	public static void _LoadKindDate()
	{
		for(int i=0; i<_Kind.Length; i++)
		{
			string key = string.Format("{0}{1}",
			                           _eDateKey.Kind, 
			                           ((cKind._eKindNumber)i));
			
			PlayerPrefs.SetString(key, _Kind[i].ToString());
		}
	}

	/// <summary>
	/// Walks three jobs and fills _Job through a cursor: one header slot per job, then one slot per
	/// room. The room counts reported by _jobManager must be 1, 2 and 2 so that the headers land on
	/// slots 0, 2 and 5, where _LoadJobDate reads them.
	/// </summary>
	public static void _SaveJobDate()
	{

		// The cursor moves forward by one after each slot it writes.
		int AddNumber = 0;
		for(int i=0; i < 3; i++)
		{
			string key = string.Format("{0}{1}{2}", _eDateKey.Job.ToString(), 
			                           ((cJobManager._eJobNumber)i).ToString(), 
			                           "_Time");
			
			string value = PlayerPrefs.GetString(key);
			if(value != string.Empty)
			{
				// A stored "_Time" key marks the job as running.
				_Job[AddNumber] = 0;

				if(AddNumber >= _Job.Length)
				{
					
				}else{
					AddNumber += 1;
				}
				for(int j=0; j< cManagerMainScene._GetInst()._jobManager._listjob[i]._listRoom.Count; ++j )
				{
					// The room key is the job's enum name, then the JobRoom name, then the room
					// index.
					string roomkey = string.Format("{0}{1}{2}",((cJobManager._eJobNumber)i).ToString(),_eDateKey.JobRoom.ToString(),j);
					string roomvalue = PlayerPrefs.GetString(roomkey);
					if(roomvalue == string.Empty)
					{
						_Job[AddNumber] = -1;
					}else{
						// Stored room text that is not numeric makes int.Parse throw
						// FormatException.
						_Job[AddNumber] = int.Parse(roomvalue);

					}
					if(AddNumber >= _Job.Length)
					{
						continue;
					}else{
						AddNumber += 1;
					}
				}

			}else{

				// A job that is not running gets -1 in its header and in each of its room slots.
				_Job[AddNumber] = -1;
				if(AddNumber >= _Job.Length)
				{
					
				}else{
					AddNumber += 1;
				}
				for(int j=0; j< cManagerMainScene._GetInst()._jobManager._listjob[i]._listRoom.Count; ++j )
				{
					_Job[AddNumber] = -1;
					
					if(AddNumber >= _Job.Length)
					{
						continue;
					}else{
						AddNumber += 1;
					}
				}
			}
		}
	}

	/// <summary>
	/// Visits all eight slots but acts only on the header slots 0, 2 and 5. A running header gets a
	/// new end time counted from now and its room values written; a header of -1 writes nothing.
	/// </summary>
	public static void _LoadJobDate()
	{
		for(int i=0; i<_Job.Length; i++)
		{
			// Maps slot 0 to job 0, slot 2 to job 1 and any other slot to job 2; only slot 5
			// reaches that last case inside the switch.
			string key = string.Format("{0}{1}{2}",_eDateKey.Job.ToString(), 
			                           ((cJobManager._eJobNumber)(i == 0 ? 0 : i == 2 ? 1 : 2)).ToString(), 
			                           "_Time");

			System.DateTime time = System.DateTime.Now;
			
			switch(i)
			{
			case 0:
			{
				if(_Job[i] != -1)
				{
					
					// 21600 seconds is 6 hours.
					System.DateTime endTime = time.Add(new System.TimeSpan(0,0, 21600));
					PlayerPrefs.SetString(key, endTime.ToString(CultureInfo.InvariantCulture));
					string str_job = string.Empty;
					for(int j=0; j<1; ++j)
					{
						str_job = string.Format("{0}{1}{2}",cJobManager._eJobNumber.Part1.ToString(),_eDateKey.JobRoom.ToString(),j);
						// With i=0 and j=0 this reads slot 1, the single room of job 0.
						PlayerPrefs.SetString(str_job, _Job[i + 1 + j].ToString());
					}
				}
			}break;
			case 2:
			{
				if(_Job[i] != -1)
				{
					
					// 28800 seconds is 8 hours.
					System.DateTime endTime = time.Add(new System.TimeSpan(0,0, 28800));
					PlayerPrefs.SetString(key, endTime.ToString(CultureInfo.InvariantCulture));
					string str_job = string.Empty;
					for(int j=0; j<2; ++j)
					{
						str_job = string.Format("{0}{1}{2}",cJobManager._eJobNumber.Part2.ToString(),_eDateKey.JobRoom.ToString(),j);
						
						// With i=2 this reads slots 3 and 4.
						PlayerPrefs.SetString(str_job, _Job[i + 1 + j].ToString());
					}
				}
			}break;
			case 5:
			{
				if(_Job[i] != -1)
				{
					
					// 36000 seconds is 10 hours.
					System.DateTime endTime = time.Add(new System.TimeSpan(0,0, 36000));
					PlayerPrefs.SetString(key, endTime.ToString(CultureInfo.InvariantCulture));
					string str_job = string.Empty;
					for(int j=0; j<2; ++j)
					{
						str_job = string.Format("{0}{1}{2}",cJobManager._eJobNumber.Part3.ToString(),_eDateKey.JobRoom.ToString(),j);
						
						// With i=5 this reads slots 6 and 7.
						PlayerPrefs.SetString(str_job, _Job[i + 1 + j].ToString());
					}
				}
			}break;
			}
		}
	}

	/// <summary>
	/// Copies the text without parsing it, so any stored string passes through unchanged.
	/// </summary>
	public static void _SavePickCount()
	{

		string key = _eDateKey.PickCount.ToString();

		string value = PlayerPrefs.GetString(key);
		if(value == string.Empty)
		{
			_Pickconut[0] = "-1";
		}else{
			_Pickconut[0] = value;
		}
	}




	/// <summary>
	/// Does not write when the slot is "-1", so a value that was missing at capture stays missing.
	/// </summary>
	public static void _LoadPickCount()
	{
		string key = _eDateKey.PickCount.ToString();
		if(_Pickconut[0] != "-1")
		{
			PlayerPrefs.SetString(key, _Pickconut[0]);
		}
	}

	/// <summary>
	/// Reads the live level of each of the 14 achievements in cRoot._listAch.
	/// </summary>
	public static void _SaveAchLevel()
	{
		for(int i=0; i<_Achlevel.Length; i++)
		{
			_Achlevel[i] = cRoot._GetInst()._listAch[i]._Level;
		}

	}

	/// <summary>
	/// Writes each level under the _eAchState name plus "Level" (index 0 gives "Ach_aLevel"), then
	/// reads it back and parses it into cRoot, so the live list ends up with the array's values.
	/// </summary>
	public static void _LoadAchLevel()
	{
		for(int i=0; i<_Achlevel.Length; i++)
		{
			string key = string.Format("{0}{1}",((_eAchState)i).ToString(), "Level");
			PlayerPrefs.SetString(key, _Achlevel[i].ToString());
			cRoot._GetInst()._listAch[i]._Level = int.Parse( PlayerPrefs.GetString ( key ) );
		}


	}

	/// <summary>
	/// The loop is bounded by _Achlevel.Length, so _Achcount must keep the same length as
	/// _Achlevel.
	/// </summary>
	public static void _SaveAchCount()
	{
		for(int i=0; i<_Achlevel.Length; i++)
		{
			_Achcount[i] = cRoot._GetInst()._listAch[i]._Count;
		}
		
	}

	/// <summary>
	/// The key is the _eAchState name plus "Count" (index 0 gives "Ach_aCount"). As in
	/// _LoadAchLevel, the value is written and then parsed back into the live list.
	/// </summary>
	public static void _LoadAchCount()
	{
		for(int i=0; i<_Achlevel.Length; i++)
		{
			string key = string.Format("{0}{1}",((_eAchState)i).ToString(), "Count");
			PlayerPrefs.SetString(key, _Achcount[i].ToString());
			cRoot._GetInst()._listAch[i]._Count = int.Parse( PlayerPrefs.GetString ( key ) );
		}
		
		
	}

	/// <summary>
	/// Any text under the key counts as set (0); an empty or missing key counts as unset (-1).
	/// </summary>
	public static void _SaveTutorial()
	{
		int _numberadd = 0;
		for(int i=0; i<_Tutorial.Length; i++)
		{
			// From slot 3 on, the offset is 1, so slots 0-5 map to _eScenePlace values 0, 1, 2, 4,
			// 5 and 6; value 3 is skipped.
			if(i == 3)_numberadd += 1;
			
			string key = string.Format("{0}{1}", _eDateKey.Tutorial,((_eScenePlace)i + _numberadd).ToString());
			string value = PlayerPrefs.GetString(key);
			if(value != string.Empty)
			{
				_Tutorial[i] = 0;
			}else{
				_Tutorial[i] = -1;
			}
		}
	}

	/// <summary>
	/// Writes an empty string for -1, which clears the flag so _SaveTutorial reads it back as
	/// unset; any other value writes "true".
	/// </summary>
	public static void _LoadTutorial()
	{
		int _numberadd = 0;
		for(int i=0; i<_Tutorial.Length; i++)
		{
			if(i == 3)_numberadd += 1;
			
			string key = string.Format("{0}{1}", _eDateKey.Tutorial,((_eScenePlace)i + _numberadd).ToString());
			if(_Tutorial[i] == -1)
			{
				PlayerPrefs.SetString(key, string.Empty);
			}else{
				PlayerPrefs.SetString(key, "true");
			}
		}
	}

	/// <summary>
	/// Keys run from BattleDeckBuy plus "4" through plus "7" for slots 0-3.
	/// </summary>
	public static void _SaveBattleBuy()
	{
		for(int i=0; i<_BattleDeckBuy.Length; i++)
		{
			string key = string.Format("{0}{1}", _eDateKey.BattleDeckBuy,(i + 4).ToString());
			string value = PlayerPrefs.GetString(key);

			if(value == string.Empty)
			{
				_BattleDeckBuy[i] = -1;
			}else{
				_BattleDeckBuy[i] = 0;
			}
		}
	}

	/// <summary>
	/// Only bought slots are written; a -1 slot leaves any purchase key already stored untouched.
	/// </summary>
	public static void _LoadBattleBuy()
	{
		for(int i=0; i<_BattleDeckBuy.Length; i++)
		{
			string key = string.Format("{0}{1}", _eDateKey.BattleDeckBuy, (i + 4).ToString());

			if(_BattleDeckBuy[i] != -1)
			{
				PlayerPrefs.SetString(key, "true");
			}else{

			}
		}
	}

	/// <summary>
	/// Parses the stored text as an int and uses -1 when the key is missing; non-numeric text makes
	/// int.Parse throw FormatException.
	/// </summary>
	public static void _SaveLife()
	{
		string key = string.Format("{0}",_eDateKey.LifeKey.ToString());
		string value = PlayerPrefs.GetString(key);
		if(value == string.Empty)
		{
			_ShopLife[0] = -1;
		}else{
			_ShopLife[0] = int.Parse( value);
		}
	}

	/// <summary>
	/// A stored life value of -1 cannot be told apart from "missing", so it is never written back.
	/// </summary>
	public static void _LoadLife()
	{
		string key = string.Format("{0}",_eDateKey.LifeKey.ToString());
		if(_ShopLife[0] != -1)
		{
			PlayerPrefs.SetString(key, _ShopLife[0].ToString());
		}
	}




	/// <summary>
	/// One member per saved category, in the same order as the arrays declared at the top of the
	/// class.
	/// </summary>
	public enum _CloudVariablesKey
	{
		MONEY,			//돈 정볻
		BARINFO,
		MUSHLEVELINFO,
		MUSHGAUGEINFO,
		STAGEINFO,		//스테이지 정보

		FARMINFO,		//농장 (살 수 있는 곳 정보)
		KINDINFO,		//종족 (갯수)


		JOBINFO,		//돈정보 (일하고 있는 시간)
		PICKCOUNT,

		ACHLEVEL,		//업적 (언락단계)
		ACHCOUNT,		//업적 (카운트)

		TUTORIAL,		//튜토리얼
		BATTLEDECKBUY,	//배틀덱


		LIFE,

		
		/// <summary>
		/// END comes after the 14 categories, so its value equals the category count.
		/// </summary>
		END,			//배열 끝 정보
		
	}


	/// <summary>
	/// The member names become the key prefixes for achievement level and count; the 14 members
	/// before END match the 14 achievement slots.
	/// </summary>
	enum _eAchState
	{
		Ach_a,
		Ach_b,
		Ach_c,
		Ach_d,
		Ach_e,
		Ach_f,
		Ach_g,
		Ach_h,
		Ach_i,
		Ach_j,
		Ach_k,
		Ach_l,
		Ach_m,
		Ach_n,
		END
	}

	/// <summary>
	/// The values 0 to 5 line up with the codes stored in _Farm.
	/// </summary>
	enum _eFarmState
	{
		NOTOPEN,
		OPEN,
		cCulture1,
		cCulture2,
		cCulture3,
		cCulture4,

	}

	enum _eJobState
	{
		NOTOPEN,
		OPEN,
		Work,
		
	}

	/// <summary>
	/// The values 0 to 3 line up with the codes stored in _Stage.
	/// </summary>
	enum _eStageState
	{
		NOT,
		StageOpen,
		StageClear,
		StagePerfectClear,
	}
}

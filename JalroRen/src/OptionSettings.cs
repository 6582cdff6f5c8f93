/*
 * Holds option settings (weight limits, display and count values, ten soft keys, print format
 * strings, relay names and company contact details) in memory, and persists them as a text file
 * with one key=value line per setting. The constructor that takes a path loads the file through
 * Read. It falls back to SetDefaults when the folder had to be created or when reading throws; the
 * parameterless constructor starts from defaults with no path. Property setters and the indexed
 * Set methods mark the object dirty. Save writes every setting back in a fixed order and clears
 * that mark. Read accepts a few alternate key names and ignores any key it does not know.
 */
using System;
using System.IO;

namespace JalroRen
{
	/// <summary>
	/// Soft key data is kept as ten parallel groups of fields (text, user key number, system flag)
	/// rather than arrays, so each slot has its own field, property, Read case and Save line.
	/// </summary>
	public class OptionSettings
	{
		/// <summary>
		/// Sizes relayName and bounds the loops in SetDefaults and Save, while Read has one
		/// hard-coded case per slot, so changing this count also needs matching RelayNName cases
		/// there.
		/// </summary>
		public const int MAX_RELAY = 32;
		/// <summary>
		/// Sizes auxiliaryFormat and bounds the SetDefaults and Save loops; Read has exactly twenty
		/// hard-coded AuxiliaryFormatN cases, so the two must change together.
		/// </summary>
		public const int MAX_AUXILIARY_FORMAT = 20;
		/// <summary>
		/// Path used by Read and Save; it is empty after the parameterless constructor and replaced
		/// by Save(string).
		/// </summary>
		string filename;
		/// <summary>
		/// Set by every property setter and by SetAuxiliaryFormat and SetRelayName, even when the
		/// new value equals the old one; only Save clears it. Read and SetDefaults leave it alone,
		/// so a freshly loaded object reports clean.
		/// </summary>
		bool isDirty;
		string unitID;
		float maxWeight;
		float minWeight;
		string decimalFormat;
		float countBy;
		string softKey1Text;
		string softKey2Text;
		string softKey3Text;
		string softKey4Text;
		string softKey5Text;
		string softKey6Text;
		string softKey7Text;
		string softKey8Text;
		string softKey9Text;
		string softKey10Text;
		/// <summary>
		/// Setters keep these numbers in 1..10, but Read stores whatever int.Parse returns without
		/// that check.
		/// </summary>
		int softKey1UserKeyNumber;
		int softKey2UserKeyNumber;
		int softKey3UserKeyNumber;
		int softKey4UserKeyNumber;
		int softKey5UserKeyNumber;
		int softKey6UserKeyNumber;
		int softKey7UserKeyNumber;
		int softKey8UserKeyNumber;
		int softKey9UserKeyNumber;
		int softKey10UserKeyNumber;
		/// <summary>
		/// True only when the file held exactly "1"; Save writes them as "1" or "0".
		/// </summary>
		bool isSystemSoftKey1;
		bool isSystemSoftKey2;
		bool isSystemSoftKey3;
		bool isSystemSoftKey4;
		bool isSystemSoftKey5;
		bool isSystemSoftKey6;
		bool isSystemSoftKey7;
		bool isSystemSoftKey8;
		bool isSystemSoftKey9;
		bool isSystemSoftKey10;
		/// <summary>
		/// Tag strings stored verbatim; this class neither parses nor validates the tags.
		/// </summary>
		string grossFormat;
		string netFormat;
		/// <summary>
		/// Element 0 holds AuxiliaryFormat1; the public Get and Set methods take 1-based numbers.
		/// </summary>
		string []auxiliaryFormat;
		/// <summary>
		/// Element 0 holds Relay1Name; GetRelayName and SetRelayName take 1-based numbers.
		/// </summary>
		string []relayName;
		string companyName;
		string companyAddress1;
		string companyAddress2;
		string companyContact1Name;
		string companyContact1Phone;
		string companyContact2Name;
		string companyContact2Phone;
		string companyContactEMailAddress;
		//============================================================
		public OptionSettings()
		{
			// The arrays must exist before SetDefaults runs, because it writes every element.
			auxiliaryFormat = new string[MAX_AUXILIARY_FORMAT];
			relayName = new string[MAX_RELAY];
			// With an empty path, Read and Save throw inside the stream constructors until
			// Save(string) supplies a file name.
			filename = string.Empty;
			SetDefaults();
		}//end constructor
		//============================================================
		public OptionSettings(string filename)
		{
			auxiliaryFormat = new string[MAX_AUXILIARY_FORMAT];
			relayName = new string[MAX_RELAY];
			this.filename = filename;
			// GetFullPath resolves a relative name against the current directory, so a bare file
			// name gives the working folder, which exists, and the read is attempted.
			string directoryName = Path.GetDirectoryName(Path.GetFullPath(filename));
			if(Directory.Exists(directoryName) == false)
			{
				// A folder that did not exist cannot hold the file, so reading is skipped and
				// defaults are used; the file itself is created only by a later Save.
				Directory.CreateDirectory(directoryName);
				SetDefaults();
				return;
			}//end if
			try
			{
				// Read does not reset fields first, so a key absent from the file leaves its field
				// at the zero, false or null it started with, and unread array slots stay null.
				Read();
			}
			catch(Exception)
			{
				// Any failure (missing file, a line without '=', or a number that does not parse)
				// replaces everything read so far with defaults, not just the bad setting.
				SetDefaults();
			}//end try-catch
		}//end constructor
		//============================================================
		public void SetDefaults()
		{
			// Overwrites every setting but leaves filename and isDirty unchanged, so calling it
			// later does not mark the object as needing a save.
			unitID = "1";
			maxWeight = 120000f;
			minWeight = -120000f;
			decimalFormat = "8888888";
			countBy = 1f;
			softKey1Text = "F1";
			softKey2Text = "F2";
			softKey3Text = "F3";
			softKey4Text = "F4";
			// Only the first four soft keys get captions by default; keys 5 to 10 start with empty
			// text.
			softKey5Text = "";
			softKey6Text = "";
			softKey7Text = "";
			softKey8Text = "";
			softKey9Text = "";
			softKey10Text = "";
			// Each slot's default user key number equals its own slot number.
			softKey1UserKeyNumber = 1;
			softKey2UserKeyNumber = 2;
			softKey3UserKeyNumber = 3;
			softKey4UserKeyNumber = 4;
			softKey5UserKeyNumber = 5;
			softKey6UserKeyNumber = 6;
			softKey7UserKeyNumber = 7;
			softKey8UserKeyNumber = 8;
			softKey9UserKeyNumber = 9;
			softKey10UserKeyNumber = 10;
			isSystemSoftKey1 = false;
			isSystemSoftKey2 = false;
			isSystemSoftKey3 = false;
			isSystemSoftKey4 = false;
			isSystemSoftKey5 = false;
			isSystemSoftKey6 = false;
			isSystemSoftKey7 = false;
			isSystemSoftKey8 = false;
			isSystemSoftKey9 = false;
			isSystemSoftKey10 = false;
			// Default print layouts are stored verbatim as tag strings.
			grossFormat ="<RC><NL>GROSS<SP7><G><NL2><TD><NL>";
			netFormat ="<RC><NL>GROSS<SP8><G><NL>TARE<SP9><T><NL>NET<SP10><N><NL2><TD><NL>";
			for(int i = 0; i < MAX_AUXILIARY_FORMAT; i++)
			{
				auxiliaryFormat[i] = string.Empty;
			}//end for i
			for(int i = 0; i < MAX_RELAY; i++)
			{
				// Names are 1-based for display: index 0 becomes "Relay 1" and index 31 becomes
				// "Relay 32".
				relayName[i] = "Relay " + (i + 1).ToString();
			}
			companyName = string.Empty;
			companyAddress1 = string.Empty;
			companyAddress2 = string.Empty;
			companyContact1Name = string.Empty;
			companyContact1Phone = string.Empty;
			companyContact2Name = string.Empty;
			companyContact2Phone = string.Empty;
			companyContactEMailAddress = string.Empty;
		}//end SetDefaults
		//============================================================
		//IsDirty
		//============================================================
		public bool IsDirty
		{
			// Read-only from outside; only Save resets it to false.
			get { return isDirty; }
		}//end IsDirty
		//============================================================
		//Read
		//============================================================
		public void Read()
		{
			// Opening throws when the file cannot be opened, for example FileNotFoundException for
			// a missing file; that happens before the try, so nothing is left to dispose.
			StreamReader sr = new StreamReader(filename);
			try
			{
				// Reads until ReadLine returns null; an empty file changes no field.
				for(string data = sr.ReadLine(); data != null; data = sr.ReadLine())
				{
					// Each helper splits the line on its own; a line with no '=' still yields a
					// key, but GetValue then throws and ends the whole read.
					string key = GetKey(data);
					string value = GetValue(data);
					// Keys match exactly and case-sensitively; unknown keys fall through with no
					// default case and are ignored, and a repeated key keeps its last value.
					switch(key)
					{
						case "UnitID":
							unitID = value;
							break;
						case "MinimumWeight":
							// float.Parse uses the current culture, as float.ToString does in
							// Save, so a file reads back as written only under the same culture
							// settings.
							minWeight = float.Parse(value);
							break;
						case "MaximumWeight":
							maxWeight = float.Parse(value);
							break;
						case "DecimalFormat":
							decimalFormat = value;
							break;
						// WeightChangesBy is accepted as an alias of CountBy; Save writes only
						// CountBy.
						case "WeightChangesBy":
						case "CountBy":
							countBy = float.Parse(value);
							break;
						// A text line also resets the slot's user key number to its own slot and
						// clears its system flag, so line order matters. For example,
						// SoftKey3UserKeyNumber=7 followed by SoftKey3Text=X leaves the number at
						// 3. Save writes all text lines before the number and flag lines, so those
						// later lines win.
						case "SoftKey1Text":
						// UserKeyNText names are read as aliases; Save writes only SoftKeyNText.
						case "UserKey1Text":
							softKey1Text = value;
							softKey1UserKeyNumber = 1;
							isSystemSoftKey1 = false;
							break;
						case "SoftKey2Text":
						case "UserKey2Text":
							softKey2Text = value;
							softKey2UserKeyNumber = 2;
							isSystemSoftKey2 = false;
							break;
						case "SoftKey3Text":
						case "UserKey3Text":
							softKey3Text = value;
							softKey3UserKeyNumber = 3;
							isSystemSoftKey3 = false;
							break;
						case "SoftKey4Text":
						case "UserKey4Text":
							softKey4Text = value;
							softKey4UserKeyNumber = 4;
							isSystemSoftKey4 = false;
							break;
						case "SoftKey5Text":
						case "UserKey5Text":
							softKey5Text = value;
							softKey5UserKeyNumber = 5;
							isSystemSoftKey5 = false;
							break;
						case "SoftKey6Text":
						case "UserKey6Text":
							softKey6Text = value;
							softKey6UserKeyNumber = 6;
							isSystemSoftKey6 = false;
							break;
						case "SoftKey7Text":
						case "UserKey7Text":
							softKey7Text = value;
							softKey7UserKeyNumber = 7;
							isSystemSoftKey7 = false;
							break;
						case "SoftKey8Text":
						case "UserKey8Text":
							softKey8Text = value;
							softKey8UserKeyNumber = 8;
							isSystemSoftKey8 = false;
							break;
						case "SoftKey9Text":
						case "UserKey9Text":
							softKey9Text = value;
							softKey9UserKeyNumber = 9;
							isSystemSoftKey9 = false;
							break;
						case "SoftKey10Text":
						case "UserKey10Text":
							softKey10Text = value;
							softKey10UserKeyNumber = 10;
							isSystemSoftKey10 = false;
							break;
						case "SoftKey1UserKeyNumber":
							// int.Parse throws on non-numeric text, and the 1..10 range the
							// setters enforce is not applied here, so 15 is stored as 15.
							softKey1UserKeyNumber = int.Parse(value);
							break;
						case "SoftKey2UserKeyNumber":
							softKey2UserKeyNumber = int.Parse(value);
							break;
						case "SoftKey3UserKeyNumber":
							softKey3UserKeyNumber = int.Parse(value);
							break;
						case "SoftKey4UserKeyNumber":
							softKey4UserKeyNumber = int.Parse(value);
							break;
						case "SoftKey5UserKeyNumber":
							softKey5UserKeyNumber = int.Parse(value);
							break;
						case "SoftKey6UserKeyNumber":
							softKey6UserKeyNumber = int.Parse(value);
							break;
						case "SoftKey7UserKeyNumber":
							softKey7UserKeyNumber = int.Parse(value);
							break;
						case "SoftKey8UserKeyNumber":
							softKey8UserKeyNumber = int.Parse(value);
							break;
						case "SoftKey9UserKeyNumber":
							softKey9UserKeyNumber = int.Parse(value);
							break;
						case "SoftKey10UserKeyNumber":
							softKey10UserKeyNumber = int.Parse(value);
							break;
						case "IsSystemSoftKey1":
							// Only the exact string "1" gives true; "true", "0", an empty value or
							// " 1" all give false.
							isSystemSoftKey1 = (value == "1") ? true : false;
							break;
						case "IsSystemSoftKey2":
							isSystemSoftKey2 = (value == "1") ? true : false;
							break;
						case "IsSystemSoftKey3":
							isSystemSoftKey3 = (value == "1") ? true : false;
							break;
						case "IsSystemSoftKey4":
							isSystemSoftKey4 = (value == "1") ? true : false;
							break;
						case "IsSystemSoftKey5":
							isSystemSoftKey5 = (value == "1") ? true : false;
							break;
						case "IsSystemSoftKey6":
							isSystemSoftKey6 = (value == "1") ? true : false;
							break;
						case "IsSystemSoftKey7":
							isSystemSoftKey7 = (value == "1") ? true : false;
							break;
						case "IsSystemSoftKey8":
							isSystemSoftKey8 = (value == "1") ? true : false;
							break;
						case "IsSystemSoftKey9":
							isSystemSoftKey9 = (value == "1") ? true : false;
							break;
						case "IsSystemSoftKey10":
							isSystemSoftKey10 = (value == "1") ? true : false;
							break;
						case "GrossFormat":
							grossFormat = value;
							break;
						case "NetFormat":
							netFormat = value;
							break;
						case "AuxiliaryFormat1":
							// Key numbers are 1-based and array indexes 0-based: AuxiliaryFormat1
							// fills slot 0 and AuxiliaryFormat20 fills slot 19.
							auxiliaryFormat[0] = value;
							break;
						case "AuxiliaryFormat2":
							auxiliaryFormat[1] = value;
							break;
						case "AuxiliaryFormat3":
							auxiliaryFormat[2] = value;
							break;
						case "AuxiliaryFormat4":
							auxiliaryFormat[3] = value;
							break;
						case "AuxiliaryFormat5":
							auxiliaryFormat[4] = value;
							break;
						case "AuxiliaryFormat6":
							auxiliaryFormat[5] = value;
							break;
						case "AuxiliaryFormat7":
							auxiliaryFormat[6] = value;
							break;
						case "AuxiliaryFormat8":
							auxiliaryFormat[7] = value;
							break;
						case "AuxiliaryFormat9":
							auxiliaryFormat[8] = value;
							break;
						case "AuxiliaryFormat10":
							auxiliaryFormat[9] = value;
							break;
						case "AuxiliaryFormat11":
							auxiliaryFormat[10] = value;
							break;
						case "AuxiliaryFormat12":
							auxiliaryFormat[11] = value;
							break;
						case "AuxiliaryFormat13":
							auxiliaryFormat[12] = value;
							break;
						case "AuxiliaryFormat14":
							auxiliaryFormat[13] = value;
							break;
						case "AuxiliaryFormat15":
							auxiliaryFormat[14] = value;
							break;
						case "AuxiliaryFormat16":
							auxiliaryFormat[15] = value;
							break;
						case "AuxiliaryFormat17":
							auxiliaryFormat[16] = value;
							break;
						case "AuxiliaryFormat18":
							auxiliaryFormat[17] = value;
							break;
						case "AuxiliaryFormat19":
							auxiliaryFormat[18] = value;
							break;
						case "AuxiliaryFormat20":
							auxiliaryFormat[19] = value;
							break;
						case "Relay1Name":
							// Relay1Name to Relay32Name fill slots 0 to 31; a higher number
							// matches no case and is ignored.
							relayName[0] = value;
							break;
						case "Relay2Name":
							relayName[1] = value;
							break;
						case "Relay3Name":
							relayName[2] = value;
							break;
						case "Relay4Name":
							relayName[3] = value;
							break;
						case "Relay5Name":
							relayName[4] = value;
							break;
						case "Relay6Name":
							relayName[5] = value;
							break;
						case "Relay7Name":
							relayName[6] = value;
							break;
						case "Relay8Name":
							relayName[7] = value;
							break;
						case "Relay9Name":
							relayName[8] = value;
							break;
						case "Relay10Name":
							relayName[9] = value;
							break;
						case "Relay11Name":
							relayName[10] = value;
							break;
						case "Relay12Name":
							relayName[11] = value;
							break;
						case "Relay13Name":
							relayName[12] = value;
							break;
						case "Relay14Name":
							relayName[13] = value;
							break;
						case "Relay15Name":
							relayName[14] = value;
							break;
						case "Relay16Name":
							relayName[15] = value;
							break;
						case "Relay17Name":
							relayName[16] = value;
							break;
						case "Relay18Name":
							relayName[17] = value;
							break;
						case "Relay19Name":
							relayName[18] = value;
							break;
						case "Relay20Name":
							relayName[19] = value;
							break;
						case "Relay21Name":
							relayName[20] = value;
							break;
						case "Relay22Name":
							relayName[21] = value;
							break;
						case "Relay23Name":
							relayName[22] = value;
							break;
						case "Relay24Name":
							relayName[23] = value;
							break;
						case "Relay25Name":
							relayName[24] = value;
							break;
						case "Relay26Name":
							relayName[25] = value;
							break;
						case "Relay27Name":
							relayName[26] = value;
							break;
						case "Relay28Name":
							relayName[27] = value;
							break;
						case "Relay29Name":
							relayName[28] = value;
							break;
						case "Relay30Name":
							relayName[29] = value;
							break;
						case "Relay31Name":
							relayName[30] = value;
							break;
						case "Relay32Name":
							relayName[31] = value;
							break;
						case "CompanyName":
							companyName = value;
							break;
						case "CompanyAddress1":
							companyAddress1 = value;
							break;
						case "CompanyAddress2":
							companyAddress2 = value;
							break;
						case "CompanyContact1Name":
							companyContact1Name = value;
							break;
						case "CompanyContact1Phone":
							companyContact1Phone = value;
							break;
						case "CompanyContact2Name":
							companyContact2Name = value;
							break;
						case "CompanyContact2Phone":
							companyContact2Phone = value;
							break;
						case "CompanyContactEMailAddress":
							companyContactEMailAddress = value;
							break;
					}//end switch
				}//end for loop
			}
			finally
			{
				// Runs whether the loop finishes or a parse throws, so the file handle is released
				// before the exception reaches the caller.
				if(sr != null)
					sr.Dispose();
			}
		}//end Read
		//============================================================
		//Save
		//============================================================
		public void Save()
		{
			// Passing false overwrites any existing file instead of appending; the folder must
			// already exist, since only the constructor that takes a path creates it.
			StreamWriter sw = new StreamWriter(filename, false);
			try
			{
				// Each setting is written as key=value with no escaping; a value containing '=' is
				// cut at that character when read back, because GetValue returns only the text
				// between the first and second '='.
				sw.WriteLine("UnitID=" + unitID);
				sw.WriteLine("MinimumWeight=" + minWeight.ToString());
				sw.WriteLine("MaximumWeight=" + maxWeight.ToString());
				sw.WriteLine("DecimalFormat=" + decimalFormat);
				// Written under the name CountBy even if the file that was loaded used
				// WeightChangesBy.
				sw.WriteLine("CountBy=" + countBy.ToString());
				// Text lines must stay ahead of the UserKeyNumber and IsSystemSoftKey lines,
				// because Read resets both of those whenever it meets a text line.
				sw.WriteLine("SoftKey1Text=" + softKey1Text);
				sw.WriteLine("SoftKey2Text=" + softKey2Text);
				sw.WriteLine("SoftKey3Text=" + softKey3Text);
				sw.WriteLine("SoftKey4Text=" + softKey4Text);
				sw.WriteLine("SoftKey5Text=" + softKey5Text);
				sw.WriteLine("SoftKey6Text=" + softKey6Text);
				sw.WriteLine("SoftKey7Text=" + softKey7Text);
				sw.WriteLine("SoftKey8Text=" + softKey8Text);
				sw.WriteLine("SoftKey9Text=" + softKey9Text);
				sw.WriteLine("SoftKey10Text=" + softKey10Text);
				sw.WriteLine("SoftKey1UserKeyNumber=" + softKey1UserKeyNumber.ToString());
				sw.WriteLine("SoftKey2UserKeyNumber=" + softKey2UserKeyNumber.ToString());
				sw.WriteLine("SoftKey3UserKeyNumber=" + softKey3UserKeyNumber.ToString());
				sw.WriteLine("SoftKey4UserKeyNumber=" + softKey4UserKeyNumber.ToString());
				sw.WriteLine("SoftKey5UserKeyNumber=" + softKey5UserKeyNumber.ToString());
				sw.WriteLine("SoftKey6UserKeyNumber=" + softKey6UserKeyNumber.ToString());
				sw.WriteLine("SoftKey7UserKeyNumber=" + softKey7UserKeyNumber.ToString());
				sw.WriteLine("SoftKey8UserKeyNumber=" + softKey8UserKeyNumber.ToString());
				sw.WriteLine("SoftKey9UserKeyNumber=" + softKey9UserKeyNumber.ToString());
				sw.WriteLine("SoftKey10UserKeyNumber=" + softKey10UserKeyNumber.ToString());
				// Booleans are stored as "1" or "0", and "1" is the only form Read turns back into
				// true.
				sw.WriteLine("IsSystemSoftKey1=" + ((isSystemSoftKey1 == true) ? "1" : "0"));
				sw.WriteLine("IsSystemSoftKey2=" + ((isSystemSoftKey2 == true) ? "1" : "0"));
				sw.WriteLine("IsSystemSoftKey3=" + ((isSystemSoftKey3 == true) ? "1" : "0"));
				sw.WriteLine("IsSystemSoftKey4=" + ((isSystemSoftKey4 == true) ? "1" : "0"));
				sw.WriteLine("IsSystemSoftKey5=" + ((isSystemSoftKey5 == true) ? "1" : "0"));
				sw.WriteLine("IsSystemSoftKey6=" + ((isSystemSoftKey6 == true) ? "1" : "0"));
				sw.WriteLine("IsSystemSoftKey7=" + ((isSystemSoftKey7 == true) ? "1" : "0"));
				sw.WriteLine("IsSystemSoftKey8=" + ((isSystemSoftKey8 == true) ? "1" : "0"));
				sw.WriteLine("IsSystemSoftKey9=" + ((isSystemSoftKey9 == true) ? "1" : "0"));
				sw.WriteLine("IsSystemSoftKey10=" + ((isSystemSoftKey10 == true) ? "1" : "0"));
				sw.WriteLine("GrossFormat=" + grossFormat);
				sw.WriteLine("NetFormat=" + netFormat);
				// Counts from 1 so the key matches the 1-based name while element i-1 is written;
				// i=20 writes "AuxiliaryFormat20=" plus slot 19.
				for(int i = 1; i <= MAX_AUXILIARY_FORMAT; i++)
				{
					sw.WriteLine("AuxiliaryFormat" + i.ToString() + "=" + auxiliaryFormat[i-1]);
				}//end for
				// Same 1-based naming as above: i=32 writes "Relay32Name=" plus slot 31.
				for(int i = 1; i <= MAX_RELAY; i++)
				{
					sw.WriteLine("Relay" + i.ToString() + "Name=" + relayName[i-1]);
				}//end for
				sw.WriteLine("CompanyName=" + companyName);
				sw.WriteLine("CompanyAddress1=" + companyAddress1);
				sw.WriteLine("CompanyAddress2=" + companyAddress2);
				sw.WriteLine("CompanyContact1Name=" + companyContact1Name);
				sw.WriteLine("CompanyContact1Phone=" + companyContact1Phone);
				sw.WriteLine("CompanyContact2Name=" + companyContact2Name);
				sw.WriteLine("CompanyContact2Phone=" + companyContact2Phone);
				sw.WriteLine("CompanyContactEMailAddress=" + companyContactEMailAddress);
				// Cleared only after every line is written; if a write throws, the flag stays set.
				isDirty = false;
			}
			finally
			{
				// Close flushes buffered text to the file, so the file may be incomplete until it
				// runs, and it still runs when a write throws.
				sw.Close();
			}
		}//end Save
		//============================================================
		//Save
		//============================================================
		public void Save(string filename)
		{
			// The new path is kept, so later calls to Save() without a path write here too; the
			// folder is not created.
			this.filename = filename;
			Save();
		}//end Save
		//============================================================
		//GetValue
		//============================================================
		private string GetValue(string data)
		{
			// Splits on every '=': "A=b=c" gives ["A","b","c"] and returns "b", while a line with
			// no '=' gives a one-element array and list[1] throws IndexOutOfRangeException.
			string [] list = data.Split('=');
			return list[1];
		}//end GetValue
		//============================================================
		//GetKey
		//============================================================
		private string GetKey(string data)
		{
			// Returns the text before the first '=', or the whole line when it has none. Nothing
			// is trimmed, so "UnitID =5" yields the key "UnitID ", which matches no case.
			string [] list = data.Split('=');
			return list[0];
		}//end GetKey
		//============================================================
		//UnitID
		//============================================================
		public string UnitID
		{
			// Kept as text; it is never parsed as a number.
			get { return unitID; }
			set 
			{
				// Every setter marks the object dirty before storing, without checking whether the
				// value changed.
				isDirty = true;
				unitID = value; 
			}
		}//end UnitID
		//============================================================
		//MinimumWeight
		//============================================================
		public float MinimumWeight
		{
			get { return minWeight; }
			set 
			{
				// Nothing keeps MinimumWeight below MaximumWeight; either can be set to any float.
				isDirty = true;
				minWeight = value; 
			}
		}//end MinimumWeight
		//============================================================
		//MaximumWeight
		//============================================================
		public float MaximumWeight
		{
			get { return maxWeight; }
			set 
			{
				isDirty = true;
				maxWeight = value; 
			}
		}//end MaximumWeight
		//============================================================
		//DecimalFormat
		//============================================================
		public string DecimalFormat
		{
			get { return decimalFormat; }
			set 
			{
				isDirty = true;
				decimalFormat = value; 
			}
		}//end DecimalFormat
		//============================================================
		//CountBy
		//============================================================
		public float CountBy
		{
			get { return countBy; }
			set 
			{
				// Any float is accepted here, including zero or a negative value.
				isDirty = true;
				countBy = value; 
			}
		}//end CountBy
		//============================================================
		//SoftKey1Text
		//============================================================
		public string SoftKey1Text
		{
			get { return softKey1Text; }
			set
			{
				isDirty = true;
				softKey1Text = value;
			}
		}//end SoftKey1Text
		//============================================================
		//SoftKey2Text
		//============================================================
		public string SoftKey2Text
		{
			get { return softKey2Text; }
			set
			{
				isDirty = true;
				softKey2Text = value;
			}
		}//end SoftKey2Text
		//============================================================
		//SoftKey3Text
		//============================================================
		public string SoftKey3Text
		{
			get { return softKey3Text; }
			set
			{
				isDirty = true;
				softKey3Text = value;
			}
		}//end SoftKey3Text
		//============================================================
		//SoftKey4Text
		//============================================================
		public string SoftKey4Text
		{
			get { return softKey4Text; }
			set
			{
				isDirty = true;
				softKey4Text = value;
			}
		}//end SoftKey4Text
		//============================================================
		//SoftKey5Text
		//============================================================
		public string SoftKey5Text
		{
			get { return softKey5Text; }
			set
			{
				isDirty = true;
				softKey5Text = value;
			}
		}//end SoftKey5Text
		//============================================================
		//SoftKey6Text
		//============================================================
		public string SoftKey6Text
		{
			get { return softKey6Text; }
			set
			{
				isDirty = true;
				softKey6Text = value;
			}
		}//end SoftKey6Text
		//============================================================
		//SoftKey7Text
		//============================================================
		public string SoftKey7Text
		{
			get { return softKey7Text; }
			set
			{
				isDirty = true;
				softKey7Text = value;
			}
		}//end SoftKey7Text
		//============================================================
		//SoftKey8Text
		//============================================================
		public string SoftKey8Text
		{
			get { return softKey8Text; }
			set
			{
				isDirty = true;
				softKey8Text = value;
			}
		}//end SoftKey8Text
		//============================================================
		//SoftKey9Text
		//============================================================
		public string SoftKey9Text
		{
			get { return softKey9Text; }
			set
			{
				isDirty = true;
				softKey9Text = value;
			}
		}//end SoftKey9Text
		//============================================================
		//SoftKey10Text
		//============================================================
		public string SoftKey10Text
		{
			get { return softKey10Text; }
			set
			{
				isDirty = true;
				softKey10Text = value;
			}
		}//end SoftKey10Text
		//============================================================
		//SoftKey1UserKeyNumber
		//============================================================
		public int SoftKey1UserKeyNumber
		{
			get { return softKey1UserKeyNumber; }
			set
			{
				isDirty = true;
				// Out-of-range input is replaced rather than rejected: 0 or 11 stores 1, while 10
				// stores 10. The dirty flag is set in both cases.
				if(value < 1 || value > 10)
					value = 1;
				softKey1UserKeyNumber = value;
			}
		}//end SoftKey1UserKeyNumber
		//============================================================
		//SoftKey2UserKeyNumber
		//============================================================
		public int SoftKey2UserKeyNumber
		{
			get { return softKey2UserKeyNumber; }
			set
			{
				isDirty = true;
				if(value < 1 || value > 10)
					value = 1;
				softKey2UserKeyNumber = value;
			}
		}//end SoftKey2UserKeyNumber
		//============================================================
		//SoftKey3UserKeyNumber
		//============================================================
		public int SoftKey3UserKeyNumber
		{
			get { return softKey3UserKeyNumber; }
			set
			{
				isDirty = true;
				if(value < 1 || value > 10)
					value = 1;
				softKey3UserKeyNumber = value;
			}
		}//end SoftKey3UserKeyNumber
		//============================================================
		//SoftKey4UserKeyNumber
		//============================================================
		public int SoftKey4UserKeyNumber
		{
			get { return softKey4UserKeyNumber; }
			set
			{
				isDirty = true;
				if(value < 1 || value > 10)
					value = 1;
				softKey4UserKeyNumber = value;
			}
		}//end SoftKey4UserKeyNumber
		//============================================================
		//SoftKey5UserKeyNumber
		//============================================================
		public int SoftKey5UserKeyNumber
		{
			get { return softKey5UserKeyNumber; }
			set
			{
				isDirty = true;
				if(value < 1 || value > 10)
					value = 1;
				softKey5UserKeyNumber = value;
			}
		}//end SoftKey5UserKeyNumber
		//============================================================
		//SoftKey6UserKeyNumber
		//============================================================
		public int SoftKey6UserKeyNumber
		{
			get { return softKey6UserKeyNumber; }
			set
			{
				isDirty = true;
				if(value < 1 || value > 10)
					value = 1;
				softKey6UserKeyNumber = value;
			}
		}//end SoftKey6UserKeyNumber
		//============================================================
		//SoftKey7UserKeyNumber
		//============================================================
		public int SoftKey7UserKeyNumber
		{
			get { return softKey7UserKeyNumber; }
			set
			{
				isDirty = true;
				if(value < 1 || value > 10)
					value = 1;
				softKey7UserKeyNumber = value;
			}
		}//end SoftKey7UserKeyNumber
		//============================================================
		//SoftKey8UserKeyNumber
		//============================================================
		public int SoftKey8UserKeyNumber
		{
			get { return softKey8UserKeyNumber; }
			set
			{
				isDirty = true;
				if(value < 1 || value > 10)
					value = 1;
				softKey8UserKeyNumber = value;
			}
		}//end SoftKey8UserKeyNumber
		//============================================================
		//SoftKey9UserKeyNumber
		//============================================================
		public int SoftKey9UserKeyNumber
		{
			get { return softKey9UserKeyNumber; }
			set
			{
				isDirty = true;
				if(value < 1 || value > 10)
					value = 1;
				softKey9UserKeyNumber = value;
			}
		}//end SoftKey9UserKeyNumber
		//============================================================
		//SoftKey10UserKeyNumber
		//============================================================
		public int SoftKey10UserKeyNumber
		{
			get { return softKey10UserKeyNumber; }
			set
			{
				isDirty = true;
				// Same clamp as the other slots: anything outside 1..10 becomes 1.
				if(value < 1 || value > 10)
					value = 1;
				softKey10UserKeyNumber = value;
			}
		}//end SoftKey10UserKeyNumber
		//============================================================
		//IsSystemSoftKey1
		//============================================================
		public bool IsSystemSoftKey1
		{
			get { return isSystemSoftKey1; }
			set
			{
				isDirty = true;
				// No link to the slot's text or user key number is enforced; the flag is stored as
				// given.
				isSystemSoftKey1 = value;
			}
		}//end IsSystemSoftKey1
		//============================================================
		//IsSystemSoftKey2
		//============================================================
		public bool IsSystemSoftKey2
		{
			get { return isSystemSoftKey2; }
			set
			{
				isDirty = true;
				isSystemSoftKey2 = value;
			}
		}//end IsSystemSoftKey2
		//============================================================
		//IsSystemSoftKey3
		//============================================================
		public bool IsSystemSoftKey3
		{
			get { return isSystemSoftKey3; }
			set
			{
				isDirty = true;
				isSystemSoftKey3 = value;
			}
		}//end IsSystemSoftKey3
		//============================================================
		//IsSystemSoftKey4
		//============================================================
		public bool IsSystemSoftKey4
		{
			get { return isSystemSoftKey4; }
			set
			{
				isDirty = true;
				isSystemSoftKey4 = value;
			}
		}//end IsSystemSoftKey4
		//============================================================
		//IsSystemSoftKey5
		//============================================================
		public bool IsSystemSoftKey5
		{
			get { return isSystemSoftKey5; }
			set
			{
				isDirty = true;
				isSystemSoftKey5 = value;
			}
		}//end IsSystemSoftKey5
		//============================================================
		//IsSystemSoftKey6
		//============================================================
		public bool IsSystemSoftKey6
		{
			get { return isSystemSoftKey6; }
			set
			{
				isDirty = true;
				isSystemSoftKey6 = value;
			}
		}//end IsSystemSoftKey6
		//============================================================
		//IsSystemSoftKey7
		//============================================================
		public bool IsSystemSoftKey7
		{
			get { return isSystemSoftKey7; }
			set
			{
				isDirty = true;
				isSystemSoftKey7 = value;
			}
		}//end IsSystemSoftKey7
		//============================================================
		//IsSystemSoftKey8
		//============================================================
		public bool IsSystemSoftKey8
		{
			get { return isSystemSoftKey8; }
			set
			{
				isDirty = true;
				isSystemSoftKey8 = value;
			}
		}//end IsSystemSoftKey8
		//============================================================
		//IsSystemSoftKey9
		//============================================================
		public bool IsSystemSoftKey9
		{
			get { return isSystemSoftKey9; }
			set
			{
				isDirty = true;
				isSystemSoftKey9 = value;
			}
		}//end IsSystemSoftKey9
		//============================================================
		//IsSystemSoftKey10
		//============================================================
		public bool IsSystemSoftKey10
		{
			get { return isSystemSoftKey10; }
			set
			{
				isDirty = true;
				isSystemSoftKey10 = value;
			}
		}//end IsSystemSoftKey10
		//============================================================
		//GrossFormat
		//============================================================
		public string GrossFormat
		{
			get { return grossFormat; }
			set 
			{
				isDirty = true;
				// Stored without checking the tag syntax; Save writes it as a single line.
				grossFormat = value;
			}
		}//end GrossFormat
		//============================================================
		//NetFormat
		//============================================================
		public string NetFormat
		{
			get { return netFormat; }
			set 
			{
				isDirty = true;
				netFormat = value;
			}
		}//end NetFormat
		//============================================================
		//GetAuxiliaryFormat
		//============================================================
		public string GetAuxiliaryFormat(int index)
		{
			// index is 1-based, 1..MAX_AUXILIARY_FORMAT; 0 or 21 throws IndexOutOfRangeException,
			// and a slot that was never loaded or defaulted returns null.
			return auxiliaryFormat[index-1];
		}//end GetAuxiliaryFormat
		//============================================================
		//SetAuxiliaryFormat
		//============================================================
		public void SetAuxiliaryFormat(int index, string format)
		{
			// The array write comes first, so an out-of-range index throws before the dirty flag
			// is set.
			auxiliaryFormat[index-1] = format;
			isDirty = true;
		}//end SetAuxiliaryFormat
		//============================================================
		//GetRelayName
		//============================================================
		public string GetRelayName(int index)
		{
			// index is 1-based, 1..MAX_RELAY; 0 or 33 throws IndexOutOfRangeException.
			return relayName[index-1];
		}//end GetRelayName
		//============================================================
		//SetRelayName
		//============================================================
		public void SetRelayName(int index, string name)
		{
			// As with the formats, a bad index throws before the object is marked dirty.
			relayName[index-1] = name;
			isDirty = true;
		}//end SetRelayName
		//============================================================
		//CompanyName
		//============================================================
		public string CompanyName
		{
			get { return companyName; }
			set 
			{
				isDirty = true;
				// Contact and address fields are free text written as-is; a value holding '='
				// reads back cut at that character.
				companyName = value;
			}
		}//end CompanyName
		//============================================================
		//CompanyAddress1
		//============================================================
		public string CompanyAddress1
		{
			get { return companyAddress1; }
			set 
			{
				isDirty = true;
				companyAddress1 = value;
			}
		}//end CompanyAddress1
		//============================================================
		//CompanyAddress2
		//============================================================
		public string CompanyAddress2
		{
			get { return companyAddress2; }
			set 
			{
				isDirty = true;
				companyAddress2 = value;
			}
		}//end CompanyAddress2
		//============================================================
		//CompanyContact1Name
		//============================================================
		public string CompanyContact1Name
		{
			get { return companyContact1Name; }
			set 
			{
				isDirty = true;
				companyContact1Name = value;
			}
		}//end CompanyContact1Name
		//============================================================
		//CompanyContact1Phone
		//============================================================
		public string CompanyContact1Phone
		{
			get { return companyContact1Phone; }
			set 
			{
				isDirty = true;
				companyContact1Phone = value;
			}
		}//end CompanyContact1Phone
		//============================================================
		//CompanyContact2Name
		//============================================================
		public string CompanyContact2Name
		{
			get { return companyContact2Name; }
			set 
			{
				isDirty = true;
				companyContact2Name = value;
			}
		}//end CompanyContact2Name
		//============================================================
		//CompanyContact2Phone
		//============================================================
		public string CompanyContact2Phone
		{
			get { return companyContact2Phone; }
			set 
			{
				isDirty = true;
				companyContact2Phone = value;
			}
		}//end CompanyContact2Phone
		//============================================================
		//CompanyContactEMailAddress
		//============================================================
		public string CompanyContactEMailAddress
		{
			get { return companyContactEMailAddress; }
			set 
			{
				isDirty = true;
				// Stored as given with no format check.
				companyContactEMailAddress = value;
			}
		}//end CompanyContactEMailAddress
	}//end OptionSettings
}//end namespace

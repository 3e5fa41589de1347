/*
 * Describes one participant of a process step: a participant type plus string and integer
 * parameters that are serialized, checked, shown to users and turned into an expression. The
 * participant type picks one of four families (direct leader, department leader, specified user or
 * custom), and each family has a validity check, a display-string builder and an expression
 * builder, reached through IsValid, DisplayString and GenExpress. The single integer LParam1 is
 * read as a leader, specified or sponsor kind depending on that family. Display and expression
 * builders share static localized format strings that are loaded on first use, and Read and Write
 * must keep one field order.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;

namespace BPM
{
	/// <summary>
	/// Extends BPMObject and overrides its Read and Write; instances compare by value through
	/// Equals and the == and != operators rather than by reference.
	/// </summary>
	public class _Participant : BPMObject
	{		
	
		#region fields definition
		
		protected System.Boolean _exclude;
		
		/// <summary>
		/// Holds the custom expression code; Express wraps and unwraps it, and IsValid treats a
		/// null block or an empty CodeText as missing.
		/// </summary>
		protected BPM.CodeBlock _express;
		
		
		protected System.Boolean _include;
		
		
		/// <summary>
		/// _lparam1 holds the sub-kind of the participant: LeaderType, SpecifiedType and
		/// SponsorType all cast this one integer, so setting any of them overwrites the others, and
		/// its meaning depends on _participantType.
		/// </summary>
		protected System.Int32 _lparam1;
		
		protected System.Int32 _lparam2;
		
		protected System.Int32 _lparam3;

		/// <summary>
		/// _param1 is the main argument of every family; for Custom it is the label that
		/// DisplayString shows, while the code itself lives in _express.
		/// </summary>
		protected System.String _param1;
		
		/// <summary>
		/// _param2 is the second argument, read only by the specified and sponsor kinds that take
		/// two values.
		/// </summary>
		protected System.String _param2;
		
		protected System.String _param3;
		
		/// <summary>
		/// _param4 names the step recipient or user whose leader is sought; the Initiator variants
		/// of both leader families never read it.
		/// </summary>
		protected System.String _param4;
		
		/// <summary>
		/// _param5 is the second argument of FmtCommonFilterDept in the department-leader family,
		/// and IsSponsorParamsValid requires it for every subject.
		/// </summary>
		protected System.String _param5;
		
		/// <summary>
		/// Chooses the family branch in IsValid, DisplayString and GenExpress; a value outside the
		/// handled cases makes them give false, null and null.
		/// </summary>
		protected BPM.ParticipantType _participantType;
		

		/// <summary>
		/// Localised format strings are shared by every instance. They are null until
		/// CheckAndLoadFmtString runs, and DisplayString and GenExpress call it before any are used.
		/// </summary>
		protected static string FmtCommonFilterDept;
		protected static string FmtCommonInitiator;
		protected static string FmtCommonStepRecipient;
		protected static string FmtCommonUser;
		protected static string FmtDirectLeaderLeader;
		protected static string FmtDirectLeaderRole;
		protected static string FmtDirectLeaderSupervisor;
		protected static string FmtDirectLeaderSupervisorByLevel;
		protected static string FmtSpecifiedAllCompanyMember;
		protected static string FmtSpecifiedAllDeptLeaderTitle;
		protected static string FmtSpecifiedAllDeptMember;
		protected static string FmtSpecifiedAllDeptRoleName;
		protected static string FmtSpecifiedInitiator;
		protected static string FmtSpecifiedLeader;
		protected static string FmtSpecifiedLeaderTitle;
		protected static string FmtSpecifiedMember;
		protected static string FmtSpecifiedMembersInRepeatTable;
		protected static string FmtSpecifiedOULevelAllMember;
		protected static string FmtSpecifiedOULevelAndLeaderTitle;
		protected static string FmtSpecifiedOULevelAndRoleName;
		protected static string FmtSpecifiedOUNameAllMember;
		protected static string FmtSpecifiedOUNameAndLeaderTitle;
		protected static string FmtSpecifiedOUNameAndRoleName;
		protected static string FmtSpecifiedRole;
		protected static string FmtSpecifiedRoleName;
		protected static string FmtSpecifiedStepRecipient;
		protected static string FmtSpecifiedUser;
		protected static string FmtSpecifiedUsersInRepeatTable;
		protected static string FmtSponsorAllMember;
		protected static string FmtSponsorDeptAllMember;
		protected static string FmtSponsorDeptLeader;
		protected static string FmtSponsorDeptRole;
		protected static string FmtSponsorLeader;
		protected static string FmtSponsorRole;
		protected static string FmtUserType1;
		protected static string FmtUserType2;

		#endregion			
	
		
		#region methods
		
		[MethodImpl(MethodImplOptions.NoInlining )]
		private static void CheckAndLoadFmtString()
		{
  // Nothing locks this check. Two threads may both load the strings, but each writes the same
  // resource values, so the outcome is the same; the tested field is set last.
  if (FmtCommonInitiator == null)
				{
					// One UIStrings instance supplies every key, and each looked-up text stays in
					// its static field; nothing reloads them while FmtCommonInitiator is non-null.
					BPM.Resources.UIStrings sr = new BPM.Resources.UIStrings(); 
					FmtCommonFilterDept = sr["Format_Common_FilterDept"];
					FmtCommonStepRecipient = sr["Format_Common_StepRecipient"];
					FmtCommonUser = sr["Format_Common_User"];
					FmtDirectLeaderLeader = sr["Format_DirectLeader_Leader"];
					FmtDirectLeaderRole = sr["Format_DirectLeader_Role"];
					FmtDirectLeaderSupervisor = sr["Format_DirectLeader_Supervisor"];
					FmtDirectLeaderSupervisorByLevel = sr["Format_DirectLeader_SupervisorByLevel"];
					FmtSpecifiedAllCompanyMember = sr["Format_Specified_AllCompanyMember"];
					FmtSpecifiedAllDeptLeaderTitle = sr["Format_Specified_AllDeptLeaderTitle"];
					FmtSpecifiedAllDeptMember = sr["Format_Specified_AllDeptMember"];
					FmtSpecifiedAllDeptRoleName = sr["Format_Specified_AllDeptRoleName"];
					FmtSpecifiedInitiator = sr["Format_Specified_Initiator"];
					FmtSpecifiedLeader = sr["Format_Specified_Leader"];
					FmtSpecifiedLeaderTitle = sr["Format_Specified_LeaderTitle"];
					FmtSpecifiedMember = sr["Format_Specified_Member"];
					FmtSpecifiedMembersInRepeatTable = sr["Format_Specified_MembersInRepeatTable"];
					FmtSpecifiedOULevelAllMember = sr["Format_Specified_OULevelAllMember"];
					FmtSpecifiedOULevelAndLeaderTitle = sr["Format_Specified_OULevelAndLeaderTitle"];
					FmtSpecifiedOULevelAndRoleName = sr["Format_Specified_OULevelAndRoleName"];
					FmtSpecifiedOUNameAllMember = sr["Format_Specified_OUNameAllMember"];
					FmtSpecifiedOUNameAndLeaderTitle = sr["Format_Specified_OUNameAndLeaderTitle"];
					FmtSpecifiedOUNameAndRoleName = sr["Format_Specified_OUNameAndRoleName"];
					FmtSpecifiedRole = sr["Format_Specified_Role"];
					FmtSpecifiedRoleName = sr["Format_Specified_RoleName"];
					FmtSpecifiedStepRecipient = sr["Format_Specified_StepRecipient"];
					FmtSpecifiedUser = sr["Format_Specified_User"];
					FmtSpecifiedUsersInRepeatTable = sr["Format_Specified_UsersInRepeatTable"];
					FmtSponsorAllMember = sr["Format_Sponsor_AllMember"];
					FmtSponsorDeptAllMember = sr["Format_Sponsor_DeptAllMember"];
					FmtSponsorDeptLeader = sr["Format_Sponsor_DeptLeader"];
					FmtSponsorDeptRole = sr["Format_Sponsor_DeptRole"];
					FmtSponsorLeader = sr["Format_Sponsor_Leader"];
					FmtSponsorRole = sr["Format_Sponsor_Role"];
					FmtUserType1 = sr["Format_UserType_1"];
					FmtUserType2 = sr["Format_UserType_2"];
					FmtCommonInitiator = sr["Format_Common_Initiator"];
				}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining )]
		public override bool Equals(Object obj)
		{
			// A null or differently typed argument fails the is test, so comparing with null
			// returns false here.
			if (!(obj is _Participant))
				return false;

			_Participant col = obj as _Participant;
			
			bool retVal = true;
			bool bf;
			
			
			// Express gives an empty string for an unset expression, so participants of one type
			// with no expression compare equal.
			if (col._participantType == _participantType) 
bf = (string)col.Express != Express;
			
			else	bf = true;



			// bf is true when the participants differ; the parameter strings, LParam values and
			// Include/Exclude flags never enter the test.
			retVal = !bf;
			
			return retVal;

		}
		/// <summary>
		/// Builds the expression that is evaluated to resolve this participant. Unknown types give
		/// null and Custom gives its own code text. The other branches use the Fmt strings, which
		/// are loaded first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining )]
		public virtual string GenExpress()
		{
			string retVal;
			
			// Loading here matters because DirectLeaderExpress and SponsorExpress read the Fmt
			// fields without loading them.
			CheckAndLoadFmtString();
			
			switch (_participantType)
			{
        case ParticipantType.InitiatorDirectLeader:
				case ParticipantType.StepRecipientDirectLeader:
				case ParticipantType.UserDirectLeader:
					// The three direct-leader types share one builder, which itself tells
					// Initiator, StepRecipient and User apart.
					retVal = this.DirectLeaderExpress ;

					break;
				case ParticipantType.InitiatorDeptLeader:
				case ParticipantType.StepRecipientDeptLeader:
				case ParticipantType.UserDeptLeader:
					retVal = this.SponsorExpress ;

					break;
				case ParticipantType.Custom:
					retVal = this.Express ;
					
					break;
				case ParticipantType.SpecifiedUser:
					retVal = this.SpecifiedExpress ;
					
					break;
				default:
					// Types with no case here give null; DisplayString also gives null for them
					// and IsValid gives false.
					retVal = null;
					break;
			}
			
			return retVal;

		}
		[MethodImpl(MethodImplOptions.NoInlining )]
		public override int GetHashCode()
		{
			// Every instance hashes to 0, which keeps participants that Equals calls equal on
			// equal hash codes whatever fields it compares.
			int retVal = 0;
			
			return retVal;

		}
		public static bool operator == (_Participant col1, _Participant col2)
		{
			bool retVal;
			
			// The cast to object gives a reference test and avoids calling this operator again;
			// with col1 null the result is true only when col2 is also null.
			if ((object)col1 == null) 
				retVal = object.Equals(col1, col2);
			else
				retVal = col1.Equals(col2);		

			return retVal;

		}

		[MethodImpl(MethodImplOptions.NoInlining )]
		public static bool operator != (_Participant col1, _Participant col2)
		{
			// Defined as the negation of == so both operators share its null handling.
			return !(col1 == col2);
		}


		[MethodImpl(MethodImplOptions.NoInlining )]
		public override void Read(Package pkg)
		{
			// Fields are read in exactly the order Write emits them; changing one side without the
			// other puts every later field into the wrong slot.
			Segment body = pkg.ReadSegment();
			
			body.Read(ref _participantType);
			body.Read(ref _param1);
			body.Read(ref _param2);
			body.Read(ref _param3);
			body.Read(ref _include);
			body.Read(ref _exclude);
			body.Read(ref _express);
			body.Read(ref _lparam1);
			body.Read(ref _lparam2);
			body.Read(ref _lparam3);
			body.Read(ref _param4);
			body.Read(ref _param5);
		}
		

		[MethodImpl(MethodImplOptions.NoInlining )]
		public override void Write(Package pkg)
		{
			// BeginSegment and EndSegment bracket the fields so that Read can take them back as
			// one Segment.
			pkg.BeginSegment();
	
			pkg.WriteIEnum(_participantType);
			pkg.Write(_param1);
			pkg.Write(_param2);
			pkg.Write(_param3);
			pkg.Write(_include);
			pkg.Write(_exclude);
			pkg.Write(_express);
			pkg.Write(_lparam1);
			pkg.Write(_lparam2);
			pkg.Write(_lparam3);
			pkg.Write(_param4);
			pkg.Write(_param5);
			pkg.EndSegment();
		}

	
		#endregion
		
		#region properties
		
		
		/// <summary>
		/// Builds the localized text in two parts, the subject (initiator, or the step recipient or
		/// user given in SParam4) and the leader relation from LeaderType and SParam1, joined
		/// through FmtUserType1. It reads the Fmt fields without loading them and is called only
		/// from DisplayString, which loads them first.
		/// </summary>
		private string DirectLeaderDspString
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				string retVal;
				string userTypeText;

				ParticipantType participantType = _participantType;
				ParticipantLeaderType leader = this.LeaderType ;
				
				
				switch (participantType)
				{
					case ParticipantType.InitiatorDirectLeader:
						userTypeText = FmtCommonInitiator ;
						
						break;
					case ParticipantType.StepRecipientDirectLeader:
						userTypeText =  string.Format (FmtCommonStepRecipient , CommonFunc.GetExpressFormat(this.SParam4, false));
						
						break;		
					case ParticipantType.UserDirectLeader:
						userTypeText =  string.Format (FmtCommonUser, CommonFunc.GetExpressFormat(this.SParam4, false));
						
						break;					
					default:
						// Types outside the direct-leader family get an empty subject, which the
						// leader branches still pass to FmtUserType1.
						userTypeText = string.Empty ;
						
						break;
				}
				
				
				switch (leader)
				{
					case ParticipantLeaderType.Leader:
						retVal =  string.Format(FmtUserType1 , userTypeText, string.Format(FmtDirectLeaderLeader, CommonFunc.GetExpressFormat(this.SParam1, false))) ;
						
						break;						
					case ParticipantLeaderType.Supervisor:
						retVal = string.Format (FmtUserType1 , userTypeText,FmtDirectLeaderSupervisor) ;
						
						break;						
					case ParticipantLeaderType.Role:
						retVal =  string.Format(FmtUserType1 , userTypeText, string.Format(FmtDirectLeaderRole, CommonFunc.GetExpressFormat(this.SParam1, false))) ;
						
						break;						
					case ParticipantLeaderType.SupervisorByLevel:
						// SupervisorByLevel passes SParam1 as it is, without GetExpressFormat,
						// unlike the Leader and Role branches.
						retVal =  string.Format(FmtUserType1 , userTypeText, string.Format(FmtDirectLeaderSupervisorByLevel, this.SParam1)) ;
						
						break;						
					default:
						// An unknown LeaderType gives the subject text alone, without
						// FmtUserType1.
						retVal = userTypeText;
						
						break;
				}
				
				return retVal;

			}
		}
		/// <summary>
		/// Builds the machine form by concatenation instead of FmtUserType1: a literal subject
		/// followed directly by the leader relation, with true passed to GetExpressFormat where the
		/// display builder passes false. Example: InitiatorDirectLeader with LeaderType Supervisor
		/// gives "Initiator" + "Supervisor" = "InitiatorSupervisor".
		/// </summary>
		private string DirectLeaderExpress
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				string retVal;
				string userTypeText;

				ParticipantType participantType = _participantType;
				ParticipantLeaderType leader = this.LeaderType ;
				
				switch (participantType)
				{
					case ParticipantType.InitiatorDirectLeader:
						userTypeText = "Initiator" ;
						
						break;				
					case ParticipantType.StepRecipientDirectLeader:
						userTypeText = "StepRecipient(" + CommonFunc.GetExpressFormat(this.SParam4, true) + ")";
						
						break;				
					case ParticipantType.UserDirectLeader:
						userTypeText = "User(" + CommonFunc.GetExpressFormat(this.SParam4, true) + ")";
						
						break;					
					default:
						userTypeText = string.Empty ;
						
						break;
				}
				
				
				switch (leader)
				{
					case ParticipantLeaderType.Leader :
						// Replace substitutes only the exact text {0}; unlike string.Format it
						// leaves any other braces in the localized format as they are and does not
						// throw on them.
						retVal = string.Concat(userTypeText, FmtDirectLeaderLeader.Replace("{0}", 	CommonFunc.GetExpressFormat(this.SParam1, true)));
						
						break;					
					case ParticipantLeaderType.Supervisor :
						// Supervisor is a literal here, not FmtDirectLeaderSupervisor, so this
						// part of the expression does not change with the localized resources.
						retVal = string.Concat(userTypeText, "Supervisor");
						
						break;
					case ParticipantLeaderType.Role :
						retVal = string.Concat(userTypeText, FmtDirectLeaderRole.Replace("{0}", 	CommonFunc.GetExpressFormat(this.SParam1, true)));
						
						break;
					case ParticipantLeaderType.SupervisorByLevel:
						// SParam1 is inserted raw, as in the display form; a null SParam1 is
						// accepted by Replace and simply removes the {0}.
						retVal = string.Concat(userTypeText, FmtDirectLeaderSupervisorByLevel.Replace("{0}", this.SParam1));
						
						break;						
					default:
						retVal = userTypeText;
						
						break;
					}
				
				return retVal;

			}
		}
		/// <summary>
		/// Mirrors GenExpress case for case, giving the localized text a user sees instead of the
		/// expression; unknown types give null.
		/// </summary>
		public virtual string DisplayString
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				
				string retVal;

				CheckAndLoadFmtString();

        ParticipantType type = _participantType;

				switch (type)
				{
					case ParticipantType.InitiatorDirectLeader:
					case ParticipantType.StepRecipientDirectLeader:
					case ParticipantType.UserDirectLeader:
						retVal = this.DirectLeaderDspString ;

						break;
					case ParticipantType.InitiatorDeptLeader:
          case ParticipantType.StepRecipientDeptLeader:
					case ParticipantType.UserDeptLeader:
						retVal = this.SponsorDspString ;

						break;
					case ParticipantType.Custom:
						// For Custom the stored label in _param1 is shown, not the code, which
						// GenExpress returns instead.
						retVal = _param1;

						break;
					case ParticipantType.SpecifiedUser:
						retVal = this.SpecifiedDspString ;

						break;
					default:
						retVal = null;

						break;
				}
				return retVal;

			}
		}
		public System.Boolean Exclude
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return _exclude;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				_exclude = value;
			}
		}
		/// <summary>
		/// The setter always wraps the text in a new CodeBlock. The getter gives an empty string
		/// while _express is unset.
		/// </summary>
		public System.String Express
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return _express == null ? string.Empty : _express.CodeText ;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				_express = new CodeBlock(value, true);
			}
		}
		public System.Boolean Include
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return _include;
			}

			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				_include = value;
			}
		}

		#region IsValid
		/// <summary>
		/// Validates in two stages, the subject first and then the leader argument. The Initiator
		/// subject needs no argument, while StepRecipient and User need SParam4 classified by
		/// GetVarTypeExt as String or Variable. Any other participant type or LeaderType leaves the
		/// result false.
		/// </summary>
		private bool IsDirectLeaderParamsValid
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				bool retVal;
				bool userValid;

				VariableType numType, numType1;
				
				ParticipantType participantType = this._participantType;
				
				retVal = false;
				userValid = false;
				switch (participantType)
				{
					case ParticipantType.InitiatorDirectLeader:
						
						userValid = true;
					
						break;
					case ParticipantType.StepRecipientDirectLeader:
					case ParticipantType.UserDirectLeader:
					
						numType1 = CommonFunc.GetVarTypeExt(this.SParam4);
						
						switch (numType1)
						{
							case VariableType.String:
							case VariableType.Variable:
								userValid = true;
								break;
						}
						
						break;
				}

				if (userValid)
				{
					// Reached only with a valid subject. Example: UserDirectLeader with SParam4 of
					// kind Variable and LeaderType Supervisor is valid without SParam1 being
					// looked at.
					switch (this.LeaderType )
					{
						case ParticipantLeaderType.Supervisor:
							
							retVal = true;
							
							break;
						case ParticipantLeaderType.Leader:
							
							bool flag;
						
							// Leader is the only branch here that also accepts a Number in
							// SParam1.
							numType = CommonFunc.GetVarTypeExt(SParam1);

							if (numType == VariableType.String)
								flag = true;
							else if (numType == VariableType.Number)
								flag = true;
							else flag = numType == VariableType.Variable;

							retVal = flag;
							
							break;
						case ParticipantLeaderType.Role:
							
							bool flag1;
						
							numType = CommonFunc.GetVarTypeExt(SParam1);

							if (numType == VariableType.String)
								flag1 = true;
							else flag1 = numType == VariableType.Variable;

							retVal = flag1;
							
							break;
						case ParticipantLeaderType .SupervisorByLevel :
							
							bool flag2;
						
							// SupervisorByLevel classifies SParam1 with GetVarType instead of
							// GetVarTypeExt and needs a Number or Variable; both builders insert
							// this value without GetExpressFormat.
							numType = CommonFunc.GetVarType(SParam1);

							if (numType == VariableType.Number)
								flag2 = true;
							else flag2 = numType == VariableType.Variable;

							retVal = flag2;
							
							break;
					}
				}
				
				return retVal;

			}
		}
		/// <summary>
		/// Checks the arguments that SpecifiedDspString and SpecifiedExpress use for SpecifiedType.
		/// Most kinds need SParam1 of kind String or Variable, the two-argument kinds need SParam2
		/// likewise, Initiator and AllCompanyMember always pass, and an unknown kind fails.
		/// </summary>
		private bool IsSpecifiedParamsValid
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				bool retVal;
				
				VariableType numType, numType1, numType2, numType3, numType4;

				ParticipantSpecifiedType specType = this.SpecifiedType;
				
				retVal = false;
				// SParam1 is classified once up front and reused by every branch; SParam2 is
				// classified only after SParam1 has passed.
				numType = CommonFunc.GetVarTypeExt(SParam1);
				
				switch (specType)
				{
					case ParticipantSpecifiedType.Initiator :
						
						retVal = true;

						break;
					case ParticipantSpecifiedType.StepRecipient :
						
						bool flag16;
					
						if (numType == VariableType.String)
							flag16 = true;
						else flag16 = numType == VariableType.Variable;
						
						retVal = flag16;
						
						break;
					case ParticipantSpecifiedType.Member :
						
						bool flag;
					
						if (numType == VariableType.String)
							flag = true;
						else flag = numType == VariableType.Variable;
						
						// This branch only ever sets true; retVal already starts false, so a
						// failed check leaves it false.
						if (flag)
							retVal = true;
						
						break;
					case ParticipantSpecifiedType.Leader :
						
						bool flag1;
						
						if (numType == VariableType.String)
							flag1 = true;
						else flag1 = numType == VariableType.Variable;
						
						retVal = flag1;

						if (retVal)
						{
							numType1 = CommonFunc.GetVarTypeExt (SParam2);
						
							switch (numType1)
							{
								case VariableType.String:
								case VariableType.Variable:
									retVal = true;
									break;
								default:
									retVal = false;
									break;
							}
						}
						
						break;
					
					case ParticipantSpecifiedType.User:
						
						switch (numType)
						{
							case VariableType.String:
							case VariableType.Variable:
								retVal = true;
								break;
						}
						break;
					case ParticipantSpecifiedType.Role:
						
						bool flag2;
					
						if (numType == VariableType.String)
							flag2 = true;
						else flag2 = numType == VariableType.Variable;

						retVal = flag2;
						
						break;
					case ParticipantSpecifiedType.RoleName:
						
						bool flag3;
					
						if (numType == VariableType.String)
							flag3 = true;
						else flag3 = numType == VariableType.Variable;

						retVal = flag3;
						
						break;
					case ParticipantSpecifiedType.LeaderTitle:
						
						bool flag4;
					
						if (numType == VariableType.String)
							flag4 = true;
						else flag4 = numType == VariableType.Variable;

						retVal = flag4;
						
						break;

					case ParticipantSpecifiedType.SpecDeptAllLeader:
						
						bool flag5;
					
						if (numType == VariableType.String)
							flag5 = true;
						else flag5 = numType == VariableType.Variable;

						retVal = flag5;

						if (retVal)
						{
							numType1 = CommonFunc.GetVarTypeExt (SParam2);
						
							switch (numType1)
							{
								case VariableType.String:
								case VariableType.Variable:
									retVal = true;
									break;
								default:
									retVal = false;
									break;
							}
							
						}
						
						break;
					case ParticipantSpecifiedType.SpecDeptAllRole:
						
						bool flag6;
					
						if (numType == VariableType.String)
							flag6 = true;
						else flag6 = numType == VariableType.Variable;

						retVal = flag6;
						
						if (retVal)
						{
							numType2 = CommonFunc.GetVarTypeExt (SParam2);
						
							switch (numType2)
							{
								case VariableType.String:
								case VariableType.Variable:
									retVal = true;
									break;
								default:
									retVal = false;
									break;
							}						
						}
						
						break;
					case ParticipantSpecifiedType.SpecDeptAllMember :
						
						bool flag7;
					
						if (numType == VariableType.String)
							flag7 = true;
						else flag7 = numType == VariableType.Variable;

						retVal = flag7;
						
						break;
					case ParticipantSpecifiedType.OULevelAndLeaderTitle :
						
						bool flag8;
					
						if (numType == VariableType.String)
							flag8 = true;
						else flag8 = numType == VariableType.Variable;

						retVal = flag8;

						if (retVal)
						{
							numType3 = CommonFunc.GetVarTypeExt(SParam2);
						
							switch (numType3)
							{
								case VariableType.String:
								case VariableType.Variable:
									retVal = true;
									break;
								default:
									retVal = false;
									break;
							}
						}
						
						break;
					case ParticipantSpecifiedType.OULevelAndRoleName :
						
						bool flag9;
					
						if (numType == VariableType.String)
							flag9 = true;
						else flag9 = numType == VariableType.Variable;

						retVal = flag9;
						if (retVal)
						{
							numType4 = CommonFunc.GetVarTypeExt (SParam2);
						
							switch (numType4)
							{
								case VariableType.String:
								case VariableType.Variable:
									retVal = true;
									break;
								default:
									retVal = false;
									break;
							}
						}
						
						break;
					case ParticipantSpecifiedType.OULevelAllMember :
						
						bool flag10;
					
						if (numType == VariableType.String)
							flag10 = true;
						else flag10 = numType == VariableType.Variable;

						retVal = flag10;
						break;
					case ParticipantSpecifiedType.OUNameAndLeaderTitle :
						
						bool flag11;
					
						if (numType == VariableType.String)
							flag11 = true;
						else flag11 = numType == VariableType.Variable;	

						retVal = flag11;

						if (retVal)
						{
							numType3 = CommonFunc.GetVarTypeExt(SParam2);
						
							switch (numType3)
							{
								case VariableType.String:
								case VariableType.Variable:
									retVal = true;
									break;
								default:
									retVal = false;
									break;
							}
						}
						
						break;
					case ParticipantSpecifiedType.OUNameAndRoleName :
						
						bool flag12;
					
						if (numType == VariableType.String)
							flag12 = true;
						else flag12 = numType == VariableType.Variable;

						retVal = flag12;
						if (retVal)
						{
							numType4 = CommonFunc.GetVarTypeExt (SParam2);
						
							switch (numType4)
							{
								case VariableType.String:
								case VariableType.Variable:
									retVal = true;
									break;
								default:
									retVal = false;
									break;
							}
						}
						
						break;
					case ParticipantSpecifiedType.OUNameAllMember :
						
						bool flag13;
					
						if (numType == VariableType.String)
							flag13 = true;
						else flag13 = numType == VariableType.Variable;

						retVal = flag13;
						break;
					case ParticipantSpecifiedType.AllCompanyMember :
						
						// AllCompanyMember passes whatever SParam1 holds.
						retVal = true;
						break;
					case ParticipantSpecifiedType.UsersInRepeatTable  :
						
						// The repeat-table kinds accept only String, not Variable, for both
						// arguments; SpecifiedExpress pastes these values unformatted into the
						// script it generates.
						retVal = numType == VariableType.String;

						if (retVal)
						{
							numType4 = CommonFunc.GetVarTypeExt (SParam2);
							retVal = numType4 == VariableType.String;
						}						
						break;
					case ParticipantSpecifiedType.MembersInRepeatTable  :
						
						retVal = numType == VariableType.String;

						if ( retVal)
						{
							numType4 = CommonFunc.GetVarTypeExt (SParam2);
							retVal = numType4 == VariableType.String;
						}						
						break;
				}
				return retVal;

			}
		}
		/// <summary>
		/// Validates in three stages and stops at the first failure: the subject (SParam4 for
		/// StepRecipient and User, nothing for Initiator), then SParam5 for FmtCommonFilterDept,
		/// then the argument or arguments of SponsorType. Each argument it checks must be of kind
		/// String or Variable.
		/// </summary>
		private bool IsSponsorParamsValid
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				bool retVal;
				bool userValid;
	
				VariableType numType2, numType;

				ParticipantType paramType = this._participantType;
		
				retVal = false;
				userValid = false;
							
				ParticipantSponsorType sponsorType = this.SponsorType;

				switch (paramType)
				{
					case ParticipantType.InitiatorDeptLeader:

						userValid = true;

						break;
					case ParticipantType.StepRecipientDeptLeader:
					case ParticipantType.UserDeptLeader:

						numType = CommonFunc.GetVarTypeExt (SParam4);

						switch (numType)
						{
							case VariableType.String:
							case VariableType.Variable:
								userValid = true;
								break;
						}

						break;
				}

				if (userValid)
				{
					bool flag5;

					// SParam5 is required for every subject, Initiator included.
					numType = CommonFunc.GetVarTypeExt (SParam5);

					if (numType == VariableType.String)
						flag5 = true;
					else flag5 = numType == VariableType.Variable ;

					userValid = flag5;
				}

				// An invalid subject or SParam5 returns false before SponsorType is looked at; an
				// unknown SponsorType also ends false.
				if (!userValid)
					return retVal;
				
				switch (sponsorType)
				{
					case ParticipantSponsorType.AllMember:
					
						// AllMember needs nothing beyond the subject and SParam5.
						retVal = true;
						
						break;
					case ParticipantSponsorType.Role:
						
						numType = CommonFunc.GetVarTypeExt (SParam1);
						
						switch (numType)
						{
							case VariableType.String:
							case VariableType.Variable:
							
								retVal = true;
								break;
						}
						
						break;
					case ParticipantSponsorType.Leader:
						
						bool flag;
						
						numType = CommonFunc.GetVarTypeExt (SParam1);
						
						if (numType == VariableType.String)
							flag = true;
						else flag = numType == VariableType.Variable ;
						
						retVal = flag ;

						break;
					case ParticipantSponsorType.DeptAllMember:
						
						bool flag1;
						
						numType = CommonFunc.GetVarTypeExt (SParam1);
						
						if (numType == VariableType.String)
							flag1 = true;
						else flag1 = numType == VariableType.Variable ;
						
						retVal = flag1 ;
						
						break;
					case ParticipantSponsorType.DeptRole:
						
						bool flag2;
						
						numType = CommonFunc.GetVarTypeExt (SParam1);
						// SParam2 is classified before SParam1 is known to pass, but its kind only
						// matters when SParam1 passes.
						numType2 = CommonFunc.GetVarTypeExt (SParam2);
						
						if (numType == VariableType.String)
							flag2 = true;
						else flag2 = numType == VariableType.Variable ;
						
						retVal = flag2 ;

						if (retVal)
						{
							switch (numType2)
							{
								case VariableType.String:
								case VariableType.Variable:
									retVal = true;
									break;
								default:
									retVal = false;
									break;
							}
						}
						
						break;
					case ParticipantSponsorType.DeptLeader:
						
						bool flag3;
						
						numType = CommonFunc.GetVarTypeExt (SParam1);
						numType2 = CommonFunc.GetVarTypeExt (SParam2);
						
						if (numType == VariableType.String)
							flag3 = true;
						else flag3 = numType == VariableType.Variable ;						
						retVal = flag3 ;

						if (retVal)
						{
							switch (numType2)
							{
								case VariableType.String:
								case VariableType.Variable:
									retVal = true;
									break;
								default:
									retVal = false;
									break;
							}
						}
						
						break;
				}
				
				return retVal;

			}
		}
		/// <summary>
		/// Dispatches to the validator of the participant type's family; types outside the four
		/// families are never valid.
		/// </summary>
		public bool IsValid
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				bool retVal;

				ParticipantType type = this._participantType;
				
				retVal = false;
				switch  (type)
				{
					case ParticipantType.UserDirectLeader:
					case ParticipantType.StepRecipientDirectLeader:
					case ParticipantType.InitiatorDirectLeader:
						
						retVal = this.IsDirectLeaderParamsValid;
						
						break;
					case ParticipantType.StepRecipientDeptLeader:
					case ParticipantType.UserDeptLeader:
					case ParticipantType.InitiatorDeptLeader:
						
						retVal = this.IsSponsorParamsValid;
						
						break;
					case ParticipantType.SpecifiedUser:
						
						retVal = this.IsSpecifiedParamsValid;
						
						break;
					case ParticipantType.Custom:
						
						bool flag;
						
						// Custom needs both a label in _param1 and non-empty code. Example: a
						// label set but Express never assigned leaves _express null, so flag is
						// true and the result false.
						if (string.IsNullOrEmpty(_param1))
							flag = true;
						else if (_express == null)
							flag = true;
						else
							flag = string.IsNullOrEmpty(_express.CodeText);
	
						retVal = !flag;
						break;
				}
				return retVal;

			}
		}
		#endregion
		
		#region LeaderType
		/// <summary>
		/// One of three views of LParam1, read by the direct-leader branches; setting it also
		/// changes SpecifiedType and SponsorType. An integer with no matching enum member casts
		/// without error and reaches the default branches.
		/// </summary>
		public BPM.ParticipantLeaderType LeaderType
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return (ParticipantLeaderType)LParam1;
			}
			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				LParam1 = (int)value;
			}
		}
		public System.Int32 LParam1
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return _lparam1;
			}
		
			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				_lparam1 = value;
			}
		}
		
		public System.Int32 LParam2
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return _lparam2;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				_lparam2 = value;
			}
		}
		
		public System.Int32 LParam3
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return _lparam3;
			}
			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				_lparam3 = value;
			}
		}
		

		#endregion
		
		#region ParamType
		public BPM.ParticipantType ParticipantType
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return _participantType;
			}
		
			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				_participantType = value;
			}
		}
		#endregion

		public System.String SParam1
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return _param1;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				_param1 = value;
			}
		}
		
		public System.String SParam2
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return _param2;
			}
			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				_param2 = value;
			}
		}
		
		public System.String SParam3
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return _param3;
			}
			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				_param3 = value;
			}
		}
		
		public System.String SParam4
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return _param4;
			}
			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				_param4 = value;
			}
		}
		
		public System.String SParam5
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return _param5;
			}
			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				_param5 = value;
			}
		}
		/// <summary>
		/// Formats the localized text for SpecifiedType, one Fmt string per kind, with SParam1 and,
		/// for the two-argument kinds, SParam2. It is called only from DisplayString, which loads
		/// the Fmt fields; an unknown kind gives an empty string rather than null.
		/// </summary>
		private string SpecifiedDspString
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				string retVal;
				
				ParticipantSpecifiedType specType = this.SpecifiedType ;
				switch (specType)
				{
					case ParticipantSpecifiedType.Initiator:
						retVal = FmtSpecifiedInitiator;

						break;
					case ParticipantSpecifiedType.StepRecipient:
						retVal = string.Format ( FmtSpecifiedStepRecipient, CommonFunc.GetExpressFormat(SParam1, false));

						break;
					case ParticipantSpecifiedType.Leader:
						retVal = string.Format ( FmtSpecifiedLeader, CommonFunc.GetExpressFormat(SParam1, false), CommonFunc.GetExpressFormat (SParam2, false));

						break;
					case ParticipantSpecifiedType.Role:
						// Role, Member and User call the three-argument GetExpressFormat overload
						// with false, false; the other kinds use the two-argument form.
						retVal = string.Format ( FmtSpecifiedRole, CommonFunc.GetExpressFormat(SParam1, false, false));

						break;
					case ParticipantSpecifiedType.Member:
						retVal = string.Format ( FmtSpecifiedMember, CommonFunc.GetExpressFormat(SParam1, false, false));

						break;
					case ParticipantSpecifiedType.User:
						retVal = string.Format ( FmtSpecifiedUser, CommonFunc.GetExpressFormat(SParam1, false, false));

						break;
					case ParticipantSpecifiedType.OUNameAndLeaderTitle:
						retVal = string.Format ( FmtSpecifiedOUNameAndLeaderTitle, CommonFunc.GetExpressFormat(SParam1, false), CommonFunc.GetExpressFormat (SParam2, false));

						break;
					case ParticipantSpecifiedType.OUNameAndRoleName:
						retVal = string.Format ( FmtSpecifiedOUNameAndRoleName, CommonFunc.GetExpressFormat(SParam1, false), CommonFunc.GetExpressFormat (SParam2, false));

						break;
					case ParticipantSpecifiedType.OUNameAllMember:
						retVal = string.Format ( FmtSpecifiedOUNameAllMember, CommonFunc.GetExpressFormat(SParam1, false));

						break;
					case ParticipantSpecifiedType.LeaderTitle:
						retVal = string.Format ( FmtSpecifiedLeaderTitle, CommonFunc.GetExpressFormat(SParam1, false));

						break;
					case ParticipantSpecifiedType.RoleName:
						retVal = string.Format ( FmtSpecifiedRoleName, CommonFunc.GetExpressFormat(SParam1, false));

						break;
					case ParticipantSpecifiedType.SpecDeptAllLeader:
						retVal = string.Format ( FmtSpecifiedAllDeptLeaderTitle, CommonFunc.GetExpressFormat(SParam1, false), CommonFunc.GetExpressFormat(SParam2, false));

						break;
					case ParticipantSpecifiedType.SpecDeptAllRole:
						retVal = string.Format ( FmtSpecifiedAllDeptRoleName, CommonFunc.GetExpressFormat(SParam1, false), CommonFunc.GetExpressFormat(SParam2, false));

						break;
					case ParticipantSpecifiedType.SpecDeptAllMember:
						retVal = string.Format ( FmtSpecifiedAllDeptMember, CommonFunc.GetExpressFormat(SParam1, false));

						break;
					case ParticipantSpecifiedType.OULevelAndLeaderTitle:
						retVal = string.Format ( FmtSpecifiedOULevelAndLeaderTitle, CommonFunc.GetExpressFormat(SParam1, false),CommonFunc.GetExpressFormat(SParam2, false));

						break;
					case ParticipantSpecifiedType.OULevelAndRoleName:
						retVal = string.Format ( FmtSpecifiedOULevelAndRoleName, CommonFunc.GetExpressFormat(SParam1, false),CommonFunc.GetExpressFormat(SParam2, false));

						break;
					case ParticipantSpecifiedType.OULevelAllMember:
						retVal = string.Format ( FmtSpecifiedOULevelAllMember, CommonFunc.GetExpressFormat(SParam1, false));

						break;
					case ParticipantSpecifiedType.AllCompanyMember:
						retVal = string.Format ( FmtSpecifiedAllCompanyMember, CommonFunc.GetExpressFormat(SParam1, false));

						break;
					case ParticipantSpecifiedType.UsersInRepeatTable:
						// The repeat-table kinds show SParam1 and SParam2 unformatted, the same
						// way SpecifiedExpress places them in its script.
						retVal = string.Format ( FmtSpecifiedUsersInRepeatTable, SParam1, SParam2);

						break;
					case ParticipantSpecifiedType.MembersInRepeatTable:
						retVal = string.Format ( FmtSpecifiedMembersInRepeatTable, SParam1, SParam2);

						break;
					default:
						retVal = string.Empty;
						
						break;
				}
				
				return retVal;

			}
		}
	
		/// <summary>
		/// Builds the expression for SpecifiedType as a call-like literal such as Role(...) or
		/// Leader(..., ...), with arguments from GetExpressFormat(..., true). It uses no Fmt
		/// string, so it does not depend on CheckAndLoadFmtString. Example: Initiator gives the
		/// bare word Initiator with no parentheses.
		/// </summary>
		private string SpecifiedExpress
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				string retVal;
				ParticipantSpecifiedType specType;

				specType = this.SpecifiedType;

				switch (specType)
				{
					case ParticipantSpecifiedType.Initiator:
						retVal = "Initiator";
					
						break;
					case ParticipantSpecifiedType.StepRecipient:
						retVal = "StepRecipient(" + CommonFunc.GetExpressFormat(SParam1, true) + ")";

						break;
					case ParticipantSpecifiedType.Leader:
						retVal = "Leader(" + CommonFunc.GetExpressFormat(SParam1, true)+ ", " + CommonFunc.GetExpressFormat (SParam2, true) + ")";
	
						break;
					case ParticipantSpecifiedType.Role:
						retVal = "Role(" + CommonFunc.GetExpressFormat(SParam1, true) + ")";
	
						break;
					case ParticipantSpecifiedType.Member:
						retVal = "Member(" + CommonFunc.GetExpressFormat(SParam1, true) + ")";
	
						break;
					case ParticipantSpecifiedType.User:
						retVal = "User(" + CommonFunc.GetExpressFormat(SParam1, true) + ")";
	
						break;
					case ParticipantSpecifiedType.OUNameAndLeaderTitle:
						retVal = "OUNameAndLeaderTitle(" + CommonFunc.GetExpressFormat(SParam1, true)+ ", " + CommonFunc.GetExpressFormat (SParam2, true) + ")";
	
						break;
					case ParticipantSpecifiedType.OUNameAndRoleName:
						retVal = "OUNameAndRoleName(" + CommonFunc.GetExpressFormat(SParam1, true) + ", " + CommonFunc.GetExpressFormat (SParam2, true) + ")";
	
						break;
					case ParticipantSpecifiedType.OUNameAllMember:
						retVal = "OUNameAllMember(" + CommonFunc.GetExpressFormat(SParam1, true) + ")";
	
						break;
					case ParticipantSpecifiedType.LeaderTitle:
						retVal = "LeaderTitle(" + CommonFunc.GetExpressFormat(SParam1, true) + ")";
	
						break;
					case ParticipantSpecifiedType.RoleName:
						retVal = "RoleName(" + CommonFunc.GetExpressFormat(SParam1, true) + ")";
	
						break;
					case ParticipantSpecifiedType.SpecDeptAllLeader:
						retVal = "SpecDeptAllLeader(" + CommonFunc.GetExpressFormat(SParam1, true)+ ", " + CommonFunc.GetExpressFormat(SParam2, true) + ")";
	
						break;
					case ParticipantSpecifiedType.SpecDeptAllRole:
						retVal = "SpecDeptAllRole(" + CommonFunc.GetExpressFormat(SParam1, true)+ ", " + CommonFunc.GetExpressFormat(SParam2, true) + ")";
	
						break;
					case ParticipantSpecifiedType.SpecDeptAllMember:
						retVal = "SpecDeptAllMember(" + CommonFunc.GetExpressFormat(SParam1, true) + ")";
	
						break;
					case ParticipantSpecifiedType.OULevelAndLeaderTitle:
						retVal = "OULevelAndLeaderTitle(" + CommonFunc.GetExpressFormat(SParam1, true) + ", " + CommonFunc.GetExpressFormat(SParam2, true) + ")";
	
						break;
					case ParticipantSpecifiedType.OULevelAndRoleName:
						retVal = "OULevelAndRoleName(" + CommonFunc.GetExpressFormat(SParam1, true) + ", " + CommonFunc.GetExpressFormat(SParam2, true) + ")";
	
						break;
					case ParticipantSpecifiedType.OULevelAllMember:
						retVal = "OULevelAllMember(" + CommonFunc.GetExpressFormat(SParam1, true) + ")";
	
						break;
					case ParticipantSpecifiedType.AllCompanyMember:
						retVal = "AllCompanyMembers(" + CommonFunc.GetExpressFormat(SParam1, true) + ")";
	
						break;
					case ParticipantSpecifiedType.UsersInRepeatTable:
						
						// The repeat-table kinds emit a script instead of one call. It loops over
						// the object named by SParam1, reads column SParam2 of each row with
						// getColValue, collects every value in calc_users and ends with that name
						// as its last statement. Example: SParam1 Grid1 and SParam2 Col give the
						// loop line for (var i = 0; i < Grid1.length; i ++) and a push of
						// Grid1.getColValue(Col, i).
						StringBuilder strBuilder1 = new StringBuilder();
		
						strBuilder1.AppendLine ("var calc_users = new Array(); ");
						strBuilder1.AppendLine ("for (var i = 0; i < " + SParam1 + ".length; i ++) ");
						strBuilder1.AppendLine ("{ ");
						strBuilder1.AppendLine ("calc_users.push (" + SParam1 + ".getColValue(" + SParam2 + ", i)); ");
						strBuilder1.AppendLine ("}; ");
						strBuilder1.AppendLine ("calc_users");
	
						retVal = strBuilder1.ToString ();
						
						break;
					case ParticipantSpecifiedType.MembersInRepeatTable:
						
						StringBuilder strBuilder = new StringBuilder();
		
						// Same loop as the users script, but each value passes through $tempStr
						// and is pushed only when it is not an empty string, so blank cells leave
						// calc_members shorter than the table.
						strBuilder.AppendLine ("var calc_members = new Array();");
						strBuilder.AppendLine ("var $tempStr;");
						strBuilder.AppendLine ("for (var i = 0; i < " + SParam1 + ".length; i ++) ");
						strBuilder.AppendLine ("{ ");
						strBuilder.AppendLine ("$tempStr = " + SParam1 + ".getColValue(" + SParam2 + ", i); ");
						strBuilder.AppendLine ("if ($tempStr != '') ");
						strBuilder.AppendLine ("{ ");
						strBuilder.AppendLine ("calc_members.push ($tempStr); ");
						strBuilder.AppendLine ("}; ");
						strBuilder.AppendLine ("}; ");
						strBuilder.AppendLine ("calc_members");
	
						retVal = strBuilder.ToString ();
						
						break;
					default:
						retVal = string.Empty;
						
						break;
				}
					
				return retVal;

			}
		}
		/// <summary>
		/// Second view of LParam1, read by the specified-user branches; see LeaderType.
		/// </summary>
		public ParticipantSpecifiedType SpecifiedType
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return (ParticipantSpecifiedType)LParam1;
			}

			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				LParam1 = (int)value;
			}
		}
		
		/// <summary>
		/// Builds the localized text for the department-leader family in three steps: a subject as
		/// in DirectLeaderDspString, wrapped by FmtCommonFilterDept with SParam5, then the
		/// SponsorType part, with the two joined through FmtUserType2. An unknown sponsor type
		/// still gives FmtUserType2 with an empty second argument.
		/// </summary>
		private string SponsorDspString
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				string retVal, userTypeText, text1;

				ParticipantType participantType = this._participantType;
				ParticipantSponsorType sponsorType = this.SponsorType;
				
				userTypeText = string.Empty;
				
				switch (participantType)
				{
					case ParticipantType.InitiatorDeptLeader:
						
						userTypeText = FmtCommonInitiator;

						break;
					case ParticipantType.StepRecipientDeptLeader:
						userTypeText = string.Format (FmtCommonStepRecipient , CommonFunc.GetExpressFormat(this.SParam4, false));
						
						break;		
					case ParticipantType.UserDeptLeader:
						userTypeText = string.Format (FmtCommonUser, CommonFunc.GetExpressFormat(this.SParam4, false));
						
						break;					
					default:
						
						userTypeText = string.Empty ;
						break;
				}

				// The subject is replaced by its filtered form before the sponsor part is built,
				// and the sponsor branches below never read userTypeText.
				userTypeText = string.Format (FmtCommonFilterDept, userTypeText, CommonFunc.GetExpressFormat (SParam5, false));
				
				switch (sponsorType)
				{
					case ParticipantSponsorType.Leader:
						
						retVal = string.Format (FmtSponsorLeader, CommonFunc.GetExpressFormat(this.SParam1, false));

						break;
					case ParticipantSponsorType.Role:
						
						retVal = string.Format (FmtSponsorRole, CommonFunc.GetExpressFormat(this.SParam1, false));

						break;
					case ParticipantSponsorType.AllMember:
						
						// AllMember uses its format text as it is, with no arguments.
						retVal = FmtSponsorAllMember;

						break;
					case ParticipantSponsorType.DeptAllMember:
						
						retVal = string.Format (FmtSponsorDeptAllMember, CommonFunc.GetExpressFormat (this.SParam1, false));

						break;
					case ParticipantSponsorType.DeptLeader:
						
						retVal = string.Format (FmtSponsorDeptLeader, CommonFunc.GetExpressFormat (this.SParam1, false), CommonFunc.GetExpressFormat (this.SParam2, false));
						
						break;
					case ParticipantSponsorType.DeptRole:
						
						retVal = string.Format (FmtSponsorDeptRole, CommonFunc.GetExpressFormat (this.SParam1, false), CommonFunc.GetExpressFormat (this.SParam2, false));
						
						break;
					default:
						retVal = string.Empty;
						break;
				}
				text1 = string.Format (FmtUserType2, userTypeText, retVal);
			
				return text1;
	

			}
		}
		/// <summary>
		/// Builds the machine form of the department-leader family: a literal subject, filtered
		/// through FmtCommonFilterDept with SParam5, followed directly by the sponsor part.
		/// Single-argument parts fill {0} with Replace, while DeptLeader and DeptRole use
		/// string.Format for their two arguments. It is called only from GenExpress, which loads
		/// the Fmt fields.
		/// </summary>
		private string SponsorExpress
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				string retVal, userTypeText;

				ParticipantType participantType = _participantType;
				ParticipantSponsorType sponsorType = this.SponsorType;

				// A type outside the three department-leader cases keeps this empty subject, which
				// is still wrapped by the filter format.
				userTypeText =  string.Empty ;
				
				switch (participantType)
				{
					case ParticipantType.InitiatorDeptLeader:
						userTypeText = "Initiator";
						
						break;
					case ParticipantType.StepRecipientDeptLeader:
						
						userTypeText = "StepRecipient(" + CommonFunc.GetExpressFormat(this.SParam4, true) + ")";
						
						break;
					case ParticipantType.UserDeptLeader:
						
						userTypeText = "User(" + CommonFunc.GetExpressFormat(this.SParam4, true) + ")";

						break;
				}

				// The department filter is applied as in SponsorDspString: {0} is the subject and
				// {1} is the department in SParam5.
				userTypeText = string.Format (FmtCommonFilterDept, userTypeText, CommonFunc.GetExpressFormat(this.SParam5, true));
				
				switch (sponsorType)
				{
					case ParticipantSponsorType.Leader:
						
						retVal = string.Concat( userTypeText, FmtSponsorLeader.Replace("{0}",	CommonFunc.GetExpressFormat(this.SParam1, true)));
						
						break;
					case ParticipantSponsorType.Role:
						
						retVal = string.Concat (userTypeText, FmtSponsorRole.Replace("{0}",	CommonFunc.GetExpressFormat(this.SParam1, true)));
						break;
					case ParticipantSponsorType.AllMember:
						
						retVal = string.Concat (userTypeText, FmtSponsorAllMember);
						break;
					case ParticipantSponsorType.DeptAllMember:
						
						retVal =  string.Concat (userTypeText, FmtSponsorDeptAllMember.Replace("{0}",	CommonFunc.GetExpressFormat(this.SParam1, true)));
						break;
					case ParticipantSponsorType.DeptLeader:
						
						retVal = string.Concat ( userTypeText, string.Format (FmtSponsorDeptLeader, CommonFunc.GetExpressFormat(this.SParam1, true), CommonFunc.GetExpressFormat (this.SParam2, true) ));

						break;
					case ParticipantSponsorType.DeptRole:
						
						retVal =  string.Concat ( userTypeText, string.Format (FmtSponsorDeptRole, CommonFunc.GetExpressFormat(this.SParam1, true), CommonFunc.GetExpressFormat (this.SParam2, true) ));
						break;
					default:
						// An unknown SponsorType gives just the filtered subject.
						retVal = userTypeText;
						
						break;
				}
				
				return retVal;

			}
		}
		
		/// <summary>
		/// Third view of LParam1, read by the department-leader branches; see LeaderType.
		/// </summary>
		public BPM.ParticipantSponsorType SponsorType
		{
			[MethodImpl(MethodImplOptions.NoInlining )]
			get
			{
				return (ParticipantSponsorType)LParam1;
			}
			
			[MethodImpl(MethodImplOptions.NoInlining )]
			set
			{
				LParam1 = (int)value;
			}
		}
		#endregion
	}
}

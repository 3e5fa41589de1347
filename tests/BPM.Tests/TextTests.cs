using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

namespace BPM.Tests
{
	public class TextTests
	{
		[Fact]
		public void RaisedErrorsCarryShippedTextsAndKeepThemWhenPacked()
		{
			BPMException e = Assert.Throws<BPMException>(() => BPMConvert.ChangeType("abc", typeof(int)));
			// Messages come from the shipped resource texts, with the parameters filled in.
			Assert.Equal("Cannot convert \"abc\" to Int32.", e.Message);
			Assert.Equal("The connection string is empty.", Assert.Throws<BPMException>(() => CnnData.Parse("")).Message);

			BPMException missing = new BPMException(BPMExceptionType.UnKnowError, "p");
			// A type with no shipped text falls back to MissBPMResource, filled with the type name
			// and "1".
			Assert.Equal(string.Format(SystemStrings.MissBPMResource, "UnKnowError", "1"), missing.Message);

			Package pkg = new Package(PackageType.Exception, e);
			BPMException read = new BPMException(PackageTests.Received(pkg));
			Assert.Equal(BPMExceptionType.TypeConvertFail, read.ExceptionType);
			// Parameters survive packing. An index past the last one gives null rather than
			// throwing.
			Assert.Equal("Int32", read.TryGetParam(1));
			Assert.Null(read.TryGetParam(2));
			read = new BPMException(PackageTests.Received(new Package(PackageType.Exception, new BPMException(BPMExceptionType.PackageFormatError))));
			// An exception with no parameters reads back with none and can be packed again.
			Assert.Null(read.TryGetParam(0));
			Assert.Equal(PackageType.Exception, new Package(PackageType.Exception, read).Type);

			CompilerResults results = new CompilerResults(null);
			results.Errors.Add(new CompilerError("a", 1, 1, "E1", "one"));
			results.Errors.Add(new CompilerError("x\ny", 2, 1, "E2", "two"));
			results.Errors.Add(new CompilerError("z", 3, 1, "E3", "three"));
			// Every error line ends with Environment.NewLine, including the last.
			Assert.Equal("E1: a one" + Environment.NewLine + "E2: y two" + Environment.NewLine + "E3:  three" + Environment.NewLine, new BPMException(BPMExceptionType.UnKnowError, results).TryGetParam(0));

			MemoryStream stream = new MemoryStream();
			// The exception must stay serializable through BinaryFormatter and keep its message.
			new BinaryFormatter().Serialize(stream, e);
			stream.Position = 0;
			BPMException copy = (BPMException)new BinaryFormatter().Deserialize(stream);
			Assert.Equal(e.Message, copy.Message);

			Assert.Equal(EventLogEntryType.Warning, e.LogType);
			Assert.Equal(EventLogEntryType.Error, new BPMException(BPMExceptionType.ExitApp).LogType);
			// Values outside the named types fall back to Information.
			Assert.Equal(EventLogEntryType.Information, new BPMException((BPMExceptionType)0x20000001).LogType);
			Assert.Equal(EventLogEntryType.Information, new BPMException((BPMExceptionType)(-1)).LogType);
		}

		/// <summary>
		/// Runs show on this thread and gives back the caption and the string fields of each box
		/// it opened, closing the box.
		/// </summary>
		private static List<string> ShownBox(Action show)
		{
			List<string> seen = new List<string>();
			// A Windows Forms timer ticks on this thread's message loop, which the modal box runs,
			// so it fires while show is still blocked.
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				// The open forms are copied first because Close removes them from
				// Application.OpenForms during the loop.
				List<Form> forms = new List<Form>();
				foreach (Form form in Application.OpenForms)
					forms.Add(form);
				foreach (Form form in forms)
				{
					// Stopping here keeps a later tick from closing a box opened afterwards.
					timer.Stop();
					seen.Add(form.Text);
					// GetFields with NonPublic does not return private fields of base types, so
					// each level up to Form is walked.
					for (Type t = form.GetType(); t != typeof(Form); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
							if (f.FieldType == typeof(string))
								seen.Add((string)f.GetValue(form));
					form.Close();
				}
			};
			timer.Start();
			show();
			timer.Dispose();
			return seen;
		}

		[Fact]
		public void MessageBoxesShowResourceTextsFilled()
		{
			List<string> box = ShownBox(() => BPMMessageBox.Show("Error_Text", "Error_Caption", MessageBoxButtons.OK, MessageBoxIcon.Warning, "save", "disk full"));
			// The caption is prefixed with "BPM - " and filled from the first text argument after
			// the icon.
			Assert.Equal("BPM - save", box[0]);
			Assert.Contains("The operation \"save\" failed: disk full", box);

			box = ShownBox(() => BPMException.Report(new BPMException(BPMExceptionType.DicDuplicateKey, "k"), "Error_Caption", "load"));
			Assert.Equal("BPM - load", box[0]);
			Assert.Contains("An item named \"k\" already exists.", box);
		}

		[Fact]
		public void ParticipantsDisplayAndExpressFromShippedFormats()
		{
			// Clearing the static fields keeps this test from depending on what earlier tests left
			// in them.
			foreach (FieldInfo f in typeof(_Participant).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
				f.SetValue(null, null);
			_Participant leader = new _Participant();
			leader.ParticipantType = ParticipantType.UserDirectLeader;
			leader.SParam4 = "bob";
			leader.LeaderType = ParticipantLeaderType.Role;
			leader.SParam1 = "boss";
			Assert.Equal("User(\"bob\")Role(\"boss\")", leader.GenExpress());
			Assert.Equal("User(\"bob\")Role(\"boss\")", leader.DisplayString);
			Assert.True(leader.IsValid);
			leader.SParam4 = "";
			// A direct leader needs a user name in SParam4.
			Assert.False(leader.IsValid);
			// Two new participants compare equal by value.
			Assert.Equal(new _Participant(), new _Participant());

			_Participant sponsor = new _Participant();
			sponsor.ParticipantType = ParticipantType.InitiatorDeptLeader;
			sponsor.SponsorType = ParticipantSponsorType.DeptLeader;
			sponsor.SParam1 = "a";
			sponsor.SParam2 = "b";
			sponsor.SParam5 = "sales";
			Assert.Equal("InitiatorFilterDept(\"sales\")DeptLeader(\"a\", \"b\")", sponsor.DisplayString);
			Assert.Equal(sponsor.DisplayString, sponsor.GenExpress());
			Assert.True(sponsor.IsValid);
			sponsor.ParticipantType = ParticipantType.Unknown;
			Assert.False(sponsor.IsValid);
			// An Unknown participant is invalid and gives no expression.
			Assert.Null(sponsor.GenExpress());

			_Participant specified = new _Participant();
			specified.ParticipantType = ParticipantType.SpecifiedUser;
			specified.SpecifiedType = ParticipantSpecifiedType.UsersInRepeatTable;
			specified.SParam1 = "t";
			specified.SParam2 = "c";
			Assert.Equal("Users in column c of table t", specified.DisplayString);
			Assert.Contains("t.getColValue(c, i)", specified.GenExpress());
			specified.SpecifiedType = ParticipantSpecifiedType.Leader;
			Assert.Equal("Leader(\"t\", \"c\")", specified.DisplayString);
			specified.SpecifiedType = ParticipantSpecifiedType.SpecDeptAllLeader;
			Assert.Equal("SpecDeptAllLeader(\"t\", \"c\")", specified.GenExpress());

			_OutServer server = new _OutServer();
			server.SParam1 = "step1";
			Assert.Equal("step1", server.DisplayString);
			server.ElementType = OutServerElementType.SameAsStep;
			Assert.Equal("Same as step \"step1\"", server.DisplayString);
			server.ElementType = OutServerElementType.TriggerTask;
			Assert.Equal("Trigger task", server.DisplayString);
		}

		[Fact]
		public void PropertyListsEndWithStakeholderText()
		{
			BPMPropertyCollection user = PropertyHelper.UserProperties;
			PropertyItem last = null;
			foreach (PropertyItem p in user)
				last = p;
			// The user list always ends with the stakeholder entry.
			Assert.Equal("_Execution stakeholder(BPM_ExecutionStakeholder)", last.PropertyName);
			int prefixed = 0;
			foreach (PropertyItem p in PropertyHelper.MemberProperties)
				if (p.PropertyName.StartsWith("m_"))
					prefixed++;
			// MemberProperties holds one "m_" entry for each user property.
			Assert.Equal(user.Count, prefixed);
		}
	}
}

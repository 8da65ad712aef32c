namespace Resources.Tests
{
	using System.Drawing;
	using System.Globalization;
	using Omron.Common.CXDrive.Resources;
	using Xunit;
	using R = Omron.Common.Resources.Resources;
	using CommonImages = Omron.Common.Resources.ImageResources;

	public class ResourceClassTests
	{
		[Fact]
		public void AlarmViewCaptionIsReadFromTheResources()
		{
			// AlarmsControl sets its clear button to this text.
			Assert.Equal("Clear history", R.Alarm_ClearHistory_Text);
		}

		[Fact]
		public void DataTraceOverwriteQuestionTakesTheFileName()
		{
			// DataTraceController fills the file name into the question.
			string message = string.Format(CultureInfo.CurrentCulture, R.Control_DataTrace_OverwriteFile, "trace.xml");

			Assert.Equal("The file trace.xml already exists. Overwrite it?", message);
		}

		[Fact]
		public void AliasErrorTakesTheFiveValuesOfThePreprocessor()
		{
			// PreprocessorCompilerManager.ThrowError fills alias, target, unit, line and column.
			string message = string.Format(CultureInfo.CurrentCulture, StringResources.FunctionBlocks_TextCompilerAliasE01, "SPEED", "U00", "Task1", 3, 1);

			Assert.Equal("The alias SPEED (U00) in Task1, line 3, column 1 must be defined before the entry.", message);
		}

		[Fact]
		public void ImageIsANewBitmapOnEachRead()
		{
			// The diagram editor disposes each image it reads, so every read must give its own bitmap.
			Bitmap first = CommonImages.btnStart;
			Bitmap second = CommonImages.btnStart;
			first.Dispose();

			Assert.NotSame(first, second);
			Assert.Equal(new Size(16, 16), second.Size);
			Assert.Equal(new Size(16, 16), ImageResources.Protect.Size);
		}
	}
}

/*
 * Two xUnit checks. The log window must keep messages in order with their type prefixes, and
 * ManagedResources.Create must make one instance, return false while that instance exists, and
 * make a new one after Destroy.
 */
using System;
using Xunit;

namespace MaxExporter.Tests
{
	public class DialogLogTests
	{
		[Fact]
		public void MessagesStandInOrderWithTheirType()
		{
			using(DialogLog log = new DialogLog())
			{
				log.Show();
				log.AddMessage(LogType.TYPE_INFO, "Export started");
				log.AddMessage(LogType.TYPE_WARNING, "No texture");
				log.AddMessage(LogType.TYPE_ERROR, "Write failed");

				String[] lines = Modal.Find<System.Windows.Forms.TextBox>(log, "m_textLog").Lines;
				Assert.Equal("Info: Export started", lines[0]);
				Assert.Equal("Warning: No texture", lines[1]);
				Assert.Equal("Error: Write failed", lines[2]);
			}
		}
	}

	public class ManagedResourcesTests
	{
		[Fact]
		public void CreateKeepsTheOneInstanceUntilDestroy()
		{
			// Destroying first means an instance left by an earlier test cannot make the first
			// Create return false.
			ManagedResources.Destroy();
			Assert.True(ManagedResources.Create());
			ManagedResources first = ManagedResources.Get();
			Assert.NotNull(first);
			Assert.False(ManagedResources.Create());
			Assert.Same(first, ManagedResources.Get());

			ManagedResources.Destroy();
			Assert.Null(ManagedResources.Get());
			Assert.True(ManagedResources.Create());
			Assert.NotSame(first, ManagedResources.Get());
			ManagedResources.Destroy();
		}
	}
}

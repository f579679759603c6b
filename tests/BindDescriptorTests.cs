/*
 * Checks that bind descriptors print their binding as text and that Copy returns a new descriptor
 * sharing the same bound store or object, with the same offset, permissions and, for the virtual
 * kind, the same reference expression.
 */
using Intel.DAL.Common.BinaryUtilities;
using Xunit;

namespace Intel.DAL.Common.IState.Tests
{
	public class BindDescriptorTests
	{
		[Fact]
		public void DataStoreDescriptorDescribesAndCopiesItsBinding()
		{
			BindDescriptorDataStore descriptor = new BindDescriptorDataStore { Data = new BitData(0xA5, 12), Offset = 4, Perms = EPerm.Read };
			BindDescriptorDataStore copy = (BindDescriptorDataStore)descriptor.Copy();

			// A 12-bit store prints three hex digits, so 0xA5 gains a leading zero, and the offset
			// follows after two spaces.
			Assert.Equal("0x0a5  (offset=4)", descriptor.ToString());
			Assert.NotSame(descriptor, copy);
			// The copy holds the very same store instance, not a duplicate.
			Assert.Same(descriptor.Data, copy.Data);
			Assert.Equal(4, copy.Offset);
			Assert.Equal(EPerm.Read, copy.Perms);
			Assert.Equal("null  (offset=0)", new BindDescriptorDataStore().ToString());
		}

		[Fact]
		public void ObjectDescriptorDescribesAndCopiesItsObject()
		{
			BindDescriptorObject descriptor = new BindDescriptorObject { Obj = "register", Perms = EPerm.Write };
			BindDescriptorObject copy = (BindDescriptorObject)descriptor.Copy();

			Assert.Equal("register", descriptor.ToString());
			Assert.NotSame(descriptor, copy);
			Assert.Same(descriptor.Obj, copy.Obj);
			Assert.Equal(EPerm.Write, copy.Perms);
			Assert.Equal("null", new BindDescriptorObject().ToString());
		}

		[Fact]
		public void VirtualDescriptorGivesAndCopiesItsExpression()
		{
			BindDescriptorDataStoreVirtual descriptor = new BindDescriptorDataStoreVirtual("root.ref") { Data = new BitData(0xA5, 8), Offset = 4, Perms = EPerm.Read };
			BindDescriptorDataStoreVirtual copy = (BindDescriptorDataStoreVirtual)descriptor.Copy();
			string expression;

			// The expression given to the constructor comes back unchanged when the argument is
			// null.
			Assert.True(descriptor.TryGetVirtualValueRef(null, out expression));
			Assert.Equal("root.ref", expression);
			Assert.True(copy.TryGetVirtualValueRef(null, out expression));
			Assert.Equal("root.ref", expression);
			Assert.Same(descriptor.Data, copy.Data);
			Assert.Equal(4, copy.Offset);
			Assert.Equal(EPerm.Read, copy.Perms);
		}

		[Fact]
		public void DataStorePrintsHexOverWidthNotMultipleOfFour()
		{
			// Ten bits take three digits: the top digit holds only bits 9 and 8 (binary 10), with
			// bits 11 and 10 read as zero, so it prints 2.
			Assert.Equal("0x2a5", new BitData(0x2A5, 10).ToString());
		}
	}
}

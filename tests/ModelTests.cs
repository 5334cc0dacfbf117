/*
 * Unit tests pin down how the model helpers load and count: an entity reference loads only when
 * its id changes, a value holder retries after its loader throws, a list's total count falls back
 * to its item count, and prefixes and column names are joined with underscores. Two tests count
 * loader calls through a captured variable to show exactly when loading happens.
 */
namespace Framework.Tests
{
    using System;

    using Framework.DataAccess;
    using Framework.Model;

    using Xunit;

    public class ModelTests
    {
        [Fact]
        public void EntityReferenceLoadsOnlyForANewId()
        {
            int calls = 0;
            EntityReference<Entity> reference = new EntityReference<Entity>(id => { calls++; return new Entity { Id = id }; });

            Assert.Null(reference.Entity);
            Assert.Equal(0, calls);

            reference.Id = 5;
            // The same instance on repeated reads shows the loaded entity is cached, so calls
            // stays at 1.
            Assert.Same(reference.Entity, reference.Entity);
            Assert.Equal(5, reference.Entity.Id);
            Assert.Equal(1, calls);

            reference.Id = 6;
            Assert.Equal(6, reference.Entity.Id);
            Assert.Equal(2, calls);

            // Assigning an entity sets Id from it without invoking the loader, so calls remains 2.
            reference.Entity = new Entity { Id = 9 };
            Assert.Equal(9, reference.Id);
            Assert.Equal(2, calls);
        }

        [Fact]
        public void ValueHolderRetriesALoaderThatThrew()
        {
            int calls = 0;
            // The loader throws only on its first call, because calls++ == 0 compares the value
            // before incrementing.
            ValueHolder<string> holder = new ValueHolder<string>(() => { if (calls++ == 0) { throw new InvalidOperationException(); } return "x"; });

            Assert.Throws<InvalidOperationException>(() => holder.Data);
            Assert.Equal("x", holder.Data);
            Assert.Equal("x", holder.Data);
            // The two calls are the failed one and one successful load that is then cached.
            Assert.Equal(2, calls);
        }

        [Fact]
        public void EntityListTotalCountFallsBackToCount()
        {
            EntityList<Entity> list = new EntityList<Entity> { new Entity(), new Entity() };

            Assert.Equal(2, list.TotalCount);
            list.TotalCount = 250;
            Assert.Equal(250, list.TotalCount);
            Assert.Throws<ArgumentOutOfRangeException>(() => list.TotalCount = -1);
        }

        [Fact]
        public void UtilsJoinPrefixesAndColumnNames()
        {
            Assert.Equal("a__b", Utils.GetFullPrefix("a", null, "", "b"));
            Assert.Equal("c_code", Utils.GetFullColumnName("c", "code"));
            // An empty prefix yields the bare column name, with no leading underscore.
            Assert.Equal("code", Utils.GetFullColumnName("", "code"));
        }
    }
}

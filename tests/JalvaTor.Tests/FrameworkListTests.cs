/*
 * Tests the generic list action against a small mapped entity: filter expressions declared by
 * attributes on its properties, sorting, paging through the scroller, and storing an edited model.
 * The constructor empties TEST_SAMPLE and inserts five rows through the same action, so every test
 * starts from identical data. Each test changes expression values, sort fields or scroller
 * settings and then reads action.List, expecting it to show the result of all settings then in
 * force. The "db" collection groups these tests with the other database tests, so xUnit does not
 * run them in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Mapping.Attributes;
using JalvaTor.Framework.action;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.Framework.util;
using JalvaTor.Framework.util.attribute;
using JalvaTor.Framework.util.enumeration;
using Xunit;

namespace JalvaTor.Tests {

    /// <summary>
    /// The CriterionElement attributes give each property its filter expressions, fetched by name
    /// through getExpression; without an expressionName the expression takes the property's name,
    /// as "Name" and "Country" show below.
    /// </summary>
    [Class(Table = "TEST_SAMPLE", NameType = typeof(Sample), Lazy = false)]
    public class Sample : AbstractModel {

        /// <summary>
        /// "increment" is the NHibernate generator that takes the highest stored Id plus one; the
        /// last assertion of the first test filters on this Id.
        /// </summary>
        [Id(0, Name = "Id", TypeType = typeof(int), Column = "ID")]
        [Generator(1, Class = "increment")]
        public virtual int Id { get; set; }

        /// <summary>
        /// SUBSTRING matches anywhere in the value: "ta" keeps Beta and Delta and drops Alpha,
        /// Gamma and Epsilon.
        /// </summary>
        [Property(0, Column = "NAME", Length = 100)]
        [CriterionElement(value = Condition.SUBSTRING)]
        public virtual string Name { get; set; }

        /// <summary>
        /// Two expressions on one property: "Code" takes a SQL LIKE pattern, while "CodeIgnore"
        /// uses NONE, and the test expects a value set on it to narrow nothing.
        /// </summary>
        [Property(0, Column = "CODE", Length = 20)]
        [CriterionElement(value = Condition.LIKE_PATTERN)]
        [CriterionElement(value = Condition.NONE, expressionName = "CodeIgnore")]
        public virtual string Code { get; set; }

        /// <summary>
        /// Case is ignored, so "VIET NAM" matches the stored "Viet Nam".
        /// </summary>
        [Property(0, Column = "COUNTRY", Length = 100)]
        [CriterionElement(value = Condition.EQUAL_IGNORE_CASE)]
        public virtual string Country { get; set; }

        /// <summary>
        /// DayFrom and DayTo bound the same column from below and above; either can be set alone.
        /// </summary>
        [Property(0, Column = "DAY")]
        [CriterionElement(value = Condition.FROM, expressionName = "DayFrom")]
        [CriterionElement(value = Condition.TO, expressionName = "DayTo")]
        public virtual DateTime Day { get; set; }

        [Property(0, Column = "KIND")]
        [CriterionElement(value = Condition.EQUAL)]
        public virtual int Kind { get; set; }

        public override string getDescription() {
            return Name;
        }
    }

    /// <summary>
    /// Minimal list action: a blank Sample for new records and an ORM-backed manager for loading
    /// and storing.
    /// </summary>
    public class SampleListAction : AbstractModelListAction<Sample> {

        public override Sample getNewModel() {
            return new Sample();
        }

        protected override IModelManager<Sample> getModelManager() {
            return new OrmModelManager<Sample>();
        }
    }

    [Collection("db")]
    public class FrameworkListTests {

        /// <summary>
        /// xUnit builds a new class instance per test, so each test gets a fresh action and a
        /// freshly reset table.
        /// </summary>
        private readonly SampleListAction action = new SampleListAction();

        public FrameworkListTests() {
            DatabaseFixture.Reset("TEST_SAMPLE");
            string[] names = { "Alpha", "Beta", "Gamma", "Delta", "Epsilon" };
            for (int i = 0; i < names.Length; i++) {
                // Row i gets Code "VN6007"+i, Country "Viet Nam" when i is even, Day 10+i January
                // and Kind i % 3: Alpha (0, Viet Nam, 10th, 0), Beta (1, Iran, 11th, 1), Gamma (2,
                // Viet Nam, 12th, 2), Delta (3, Iran, 13th, 0), Epsilon (4, Viet Nam, 14th, 1).
                action.setModel(new Sample { Name = names[i], Code = "VN6007" + i, Country = i % 2 == 0 ? "Viet Nam" : "Iran", Day = new DateTime(2026, 1, 10 + i), Kind = i % 3 });
                // createModel stores whatever setModel last set, so the two calls must stay in
                // this order.
                action.createModel();
            }
        }

        /// <summary>
        /// Sorted so the assertions do not depend on the order the query returns.
        /// </summary>
        private string[] Names() {
            return action.List.Select(s => s.Name).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void UpdateList_AppliesEveryExpressionWhoseValueIsSet() {
            Assert.Equal(5, action.List.Count);

            action.getExpression("Name").ExpValue = "ta";
            Assert.Equal(new[] { "Beta", "Delta" }, Names());
            // A null value clears the expression; the next step would otherwise still be filtered
            // by "ta".
            action.getExpression("Name").ExpValue = null;

            // In LIKE "_" matches one character and "%" any run: "VN_00_1%" matches VN6 00 7 1,
            // which is only "VN60071", Beta.
            action.getExpression("Code").ExpValue = "VN_00_1%";
            Assert.Equal(new[] { "Beta" }, Names());
            action.getExpression("Code").ExpValue = null;

            // CodeIgnore stays set to the end of the test and never removes a row.
            action.getExpression("CodeIgnore").ExpValue = "nothing";
            action.getExpression("Country").ExpValue = "VIET NAM";
            Assert.Equal(new[] { "Alpha", "Epsilon", "Gamma" }, Names());

            // With Country still set, Jan 11 to the end of Jan 12 keeps Beta and Gamma, and Viet
            // Nam then leaves only Gamma.
            action.getExpression("DayFrom").ExpValue = new DateTime(2026, 1, 11);
            action.getExpression("DayTo").ExpValue = DateUtil.EndOfDay(new DateTime(2026, 1, 12));
            Assert.Equal(new[] { "Gamma" }, Names());

            action.getExpression("Country").ExpValue = null;
            action.getExpression("Kind").ExpValue = 1;
            // The day range is still set, so Kind 1 keeps Beta (11th) and drops Epsilon (14th).
            Assert.Equal(new[] { "Beta" }, Names());

            // A name no attribute declares is an equality on the property of that name.
            action.getExpression("Kind").ExpValue = null;
            action.getExpression("Name").ExpValue = null;
            // The day range still applies to List here; Gamma (12th) lies inside it, so First
            // finds it.
            action.getExpression("Id").ExpValue = action.List.First(s => s.Name == "Gamma").Id;
            Assert.Equal(new[] { "Gamma" }, Names());
        }

        [Fact]
        public void UpdateList_SortsAndPages() {
            // Descending names are Gamma, Epsilon, Delta, Beta, Alpha; with two per page Page 1 is
            // the second page, so pages count from zero.
            action.setSort("Name", true, true, SortField.Order.DESC);
            action.Scroller.PageSize = 2;
            action.Scroller.Page = 1;
            Assert.Equal(new[] { "Delta", "Beta" }, action.List.Select(s => s.Name).ToArray());
            Assert.Equal(5, action.Scroller.TotalCount);
            // PageCount rounds up: 5 rows at 2 per page give 3 pages.
            Assert.Equal(3, action.Scroller.PageCount);

            // A page past the end is clamped to the last index, 2, which holds only Alpha.
            action.Scroller.Page = 7;
            Assert.Equal(new[] { "Alpha" }, action.List.Select(s => s.Name).ToArray());
            Assert.Equal(2, action.Scroller.Page);

            action.setSort("Kind", true, true, SortField.Order.ASC);
            // The test expects Name to sort within equal Kind values: Kind 0 gives Alpha, Delta;
            // Kind 1 Beta, Epsilon; Kind 2 Gamma. The first flag is true for Kind and false here.
            action.setSort("Name", false, true, SortField.Order.ASC);
            // With page size 0 all five rows come back on one page.
            action.Scroller.PageSize = 0;
            Assert.Equal(new[] { "Alpha", "Delta", "Beta", "Epsilon", "Gamma" }, action.List.Select(s => s.Name).ToArray());
        }

        [Fact]
        public void UpdateModel_StoresTheEditedModel() {
            Sample sample = action.List.First(s => s.Name == "Beta");
            sample.Name = "Beta2";
            action.setModel(sample);
            action.updateModel();
            // Read back through a new manager by Id as a string, so the name comes from the stored
            // row and not from the edited object.
            Assert.Equal("Beta2", new OrmModelManager<Sample>().findModelById(sample.Id.ToString()).Name);
        }
    }
}

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The rules the library's format screens show: whether a tag structure format's example tag conforms.
    /// </summary>
    public class FormatRulesTests
    {
        [Theory]
        [InlineData("=AA.NN-X", null, "=P1.M2-K", true)]
        [InlineData("=AA.NN-X", null, "=P1-M2.K", false)]
        [InlineData(null, ".-=", "=P1.M2-K", true)]
        [InlineData(null, ".", "=P1.M2-K", false)]
        [InlineData("AA.NN", null, "", false)]
        public void ExampleTagConformsToTheStructureOrElseTheSeparators(string structure, string separators, string example, bool conform)
        {
            var uow = ServiceStore.Open().UnitOfWork;
            var format = new TagStructureFormat(uow) { TagStructure = structure, Separators = separators, ExampleTag = example };

            Assert.Equal(conform, format.IsExampleConformFormat);
        }
    }
}

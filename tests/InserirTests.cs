using System.Data;
using System.Linq;
using Integration.Fornecedores.Correos;
using Xunit;

namespace Integration.Fornecedores.Correos.Tests
{
    public class InserirTests
    {
        [Fact]
        public void NullNoteReturnsTheEmptyTableAndSavesNothing()
        {
            int saved = 0;
            DataTable table = CorreosHelper.Inserir(null, () => saved++);

            Assert.Equal(new[] { "ID", "CartaPorte", "Etiqueta" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Empty(table.Rows);
            Assert.Equal(0, saved);
        }
    }
}

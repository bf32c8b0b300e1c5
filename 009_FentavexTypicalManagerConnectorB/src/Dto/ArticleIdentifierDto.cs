/*
 * The values an article is identified by; ArticleMapper copies BfId to the application article's
 * external reference.
 */
using System;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;

namespace Fentavex.TypicalManager.Connector.BeeFinity
{
    public class ArticleIdentifierDto : IArticleIdentifierDto
    {
        public int Id { get; set; }
        public long? GTIN { get; set; }
        public int? TwoBaId { get; set; }
        public Guid? BfId { get; set; }
        public string ErpNumber { get; set; }
    }
}

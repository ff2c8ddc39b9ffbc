/*
 * Checks PersonalDocument.TryParse on machine-readable zones: a two-line passport and a three-line
 * identity card, giving type, issuing state, names and document number, and a text too short to
 * parse.
 */
using RALLARIO.PersonalDocuments;
using Xunit;

namespace Enterprise.Tests.PersonalDocumentsTests
{
    public class PersonalDocumentTests
    {
        [Fact]
        public void PassportZoneOfTwoLinesIsParsed()
        {
            // In the name field "<<" separates last and first name, and a single "<" becomes a
            // space, so "VAN<DER<BERG" gives "VAN DER BERG".
            Assert.True(PersonalDocument.TryParse("P<UTOVAN<DER<BERG<<ANNA<<<<<<<<\r\nL898902C36UTO7408122F1204159<<<<<<<<<<<<<<06", out var doc));
            Assert.Equal(PersonalDocument.DocumentTypes.Passport, doc.DocumentType);
            Assert.Equal(PersonalDocument.DocumentSubTypes.PassportGeneral, doc.DocumentSubType);
            Assert.Equal("UTO", doc.IssuingState);
            Assert.Equal("VAN DER BERG", doc.LastName);
            Assert.Equal("ANNA", doc.FirstName);
            Assert.Equal("L898902C3", doc.DocumentNumber);
        }

        [Fact]
        public void IdentityCardZoneOfThreeLinesIsParsed()
        {
            // The card number follows "IDUTO" on the first line, and the name is on the third
            // line.
            Assert.True(PersonalDocument.TryParse("IDUTOD23145890<<<<<<<<<<<<<<<\n7408122F1204159UTO<<<<<<<<<<<6\nERIKSSON<<ANNA<<<<<<<<<<<<<<<<", out var doc));
            Assert.Equal(PersonalDocument.DocumentSubTypes.IdentityCard, doc.DocumentSubType);
            Assert.Equal("D23145890", doc.DocumentNumber);
            Assert.Equal("ERIKSSON", doc.LastName);
            Assert.Equal("ANNA", doc.FirstName);
        }

        [Fact]
        public void FullDocumentNumberOfThreeLinesLeavesOutItsCheckDigit()
        {
            // Here the number field runs on with one more character, 7, which is expected to be
            // dropped as the check digit.
            Assert.True(PersonalDocument.TryParse("IDUTOD231458907<<<<<<<<<<<<<<<\n7408122F1204159UTO<<<<<<<<<<<6\nERIKSSON<<ANNA<<<<<<<<<<<<<<<<", out var doc));
            Assert.Equal("D23145890", doc.DocumentNumber);
        }

        [Fact]
        public void TooShortTextIsNoDocument()
        {
            // A failed parse still returns a document, with type Unknown.
            Assert.False(PersonalDocument.TryParse("P<UT\r\n", out var doc));
            Assert.Equal(PersonalDocument.DocumentTypes.Unknown, doc.DocumentType);
        }
    }
}

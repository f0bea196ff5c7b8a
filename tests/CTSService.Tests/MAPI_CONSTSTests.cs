/*
 * Checks error texts looked up by code, the leaf-type and true constants, and what the lookup
 * returns for an unknown or null code.
 */
using System;
using Xunit;


namespace MinoTia.EVS.CTSService.Tests
{
    public class MAPI_CONSTSTests
    {
        [Fact]
        public void ErrorTextOfCode()
        {
            Assert.StartsWith(" Unknown code system", MAPI_CONSTS.ERROR_TEXT("E001"));
            Assert.StartsWith(" Concept code is not active", MAPI_CONSTS.ERROR_TEXT("W006"));
            Assert.Equal("L", MAPI_CONSTS.LEAF_TYPE.value);
            Assert.True(MAPI_CONSTS.BL_TRUE.value);
        }

        [Fact]
        public void UnknownCodeGivesNoText()
        {
            Assert.Null(MAPI_CONSTS.ERROR_TEXT("E999"));
            // An unknown code gives null but a null code gives an empty string, so callers must
            // handle both.
            Assert.Equal("", MAPI_CONSTS.ERROR_TEXT(null));
        }
    } // MAPI_CONSTSTests
}

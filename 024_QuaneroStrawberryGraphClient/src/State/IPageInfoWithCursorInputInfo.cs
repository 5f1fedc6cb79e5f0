/*
 * Internal flags telling whether page size and After were set on the cursor page-info input.
 */
#nullable enable

using System;
using System.CodeDom.Compiler;

namespace Quanero.Strawberry.GraphClient.State
{
    [global::System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    internal interface IPageInfoWithCursorInputInfo
    {
        global::System.Boolean IsPageSizeSet { get; }

        global::System.Boolean IsAfterSet { get; }
    }
}

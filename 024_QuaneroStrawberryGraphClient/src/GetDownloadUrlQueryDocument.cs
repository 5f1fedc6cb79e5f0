namespace Quanero.Strawberry.GraphClient {
    [System.CodeDom.Compiler.GeneratedCode("StrawberryShake", "13.9.12.0")]
    public class GetDownloadUrlQueryDocument : global::StrawberryShake.IDocument
    {
        public global::StrawberryShake.DocumentHash Hash { get; } =
            new global::StrawberryShake.DocumentHash("md5Hash", "79ede55a690ff279a593f0400667dce4");

        private GetDownloadUrlQueryDocument()
        {
        }

        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Query;

        public global::System.ReadOnlySpan<byte> Body => new byte[]
        {
            113, 117, 101, 114, 121, 32, 71, 101, 116, 68, 111, 119, 110, 108, 111, 97, 100, 85, 114, 108, 40, 36, 
            105, 110, 112, 117, 116, 58, 32, 83, 121, 110, 99, 101, 100, 86, 97, 114, 105, 97, 116, 105, 111, 110, 
            115, 73, 110, 112, 117, 116, 41, 32, 123, 32, 103, 101, 116, 83, 121, 110, 99, 101, 100, 86, 97, 114, 
            105, 97, 116, 105, 111, 110, 115, 40, 105, 110, 112, 117, 116, 58, 32, 36, 105, 110, 112, 117, 116, 
            41, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 110, 111, 100, 101, 115, 32, 123, 
            32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 109, 100, 53, 32, 115, 105, 103, 110, 101, 100, 
            85, 114, 108, 32, 125, 32, 125, 32, 125
        };

        public override string ToString()
            => global::System.Text.Encoding.UTF8.GetString(Body);

        /// <summary>
        /// An instance of this document.
        /// </summary>
        public static GetDownloadUrlQueryDocument Instance { get; } = new GetDownloadUrlQueryDocument();
    }
}

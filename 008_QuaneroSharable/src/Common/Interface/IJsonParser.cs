/*
 * Generic JSON serialize and deserialize pair, limited by constraint to reference types.
 */
namespace Quanero.Sharable.Common.Interface;

public interface IJsonParser
{
    public T Deserialize<T>(string jsonString) where T : class;

    public string Serialize<T>(T obj) where T : class;
}

// The older clients scope their correlation id through the network layer's AsyncLocal (093), taken
// in under an extern alias so its Quanero.HttpClient namespace does not hide System.Net.Http.HttpClient here.
extern alias HttpContracts;

global using AsyncLocals = HttpContracts::Quanero.HttpClient.Contracts.Constants.NetworkAsyncLocals;

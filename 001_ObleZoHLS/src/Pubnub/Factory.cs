/*
 * Builds a PubNub client from injected configuration and this machine's identity, and returns it
 * inside a wrapper. Each Create call makes a new client.
 */
using Microsoft.Extensions.Options;
using Quanero.Sharable.Common.DataModal.Configurations.Pubnub;
using ObleZo.Utilities.Wrappers.Pubnub;
using Quanero.Sharable.Common.Interface;
using ObleZo.HLS.Abstract;
using PubnubApi;

namespace ObleZo.HLS.Pubnub
{
    public class Factory : IPubnubFactory
    {
        private ISystemInfo systemInfo;
        private PubnubConfigOptions pubnubOptions;

        public Factory(ISystemInfo sysInfo,
            IOptions<PubnubConfigOptions> opts)
        {
            systemInfo = sysInfo;
            // The options value is captured once at construction and reused by every Create call.
            pubnubOptions = opts.Value;
        }
        public IPubnubWrapper Create()
        {

            // The user id is the fixed prefix plus the machine id, so clients on different
            // machines get different ids. Only the subscribe key is set here, not a publish key.
            var pnConfiguration = new PNConfiguration(new UserId($"MOSAIC_THIN_CLIENT_{systemInfo.MachineId}"))
            {
                SubscribeKey = pubnubOptions.SubscribeKey,
                ReconnectionPolicy = PNReconnectionPolicy.LINEAR,
                LogVerbosity = PNLogVerbosity.BODY,
                Origin = pubnubOptions.Origin,
                Secure = true
            };
            var pubnub = new PubnubApi.Pubnub(pnConfiguration);
            return new PubnubWrapper(pubnub);
        }
    }
}

using AutoMapper;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.FSMDataModel;

namespace Vallania.HLS
{
    /// <summary>
    /// Two-way map, so UserDetail and UserDetailData convert in either direction.
    /// </summary>
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            CreateMap<UserDetail, UserDetailData>();
            CreateMap<UserDetailData, UserDetail>();
        }
    }
}

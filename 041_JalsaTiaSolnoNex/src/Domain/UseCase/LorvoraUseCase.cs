/*
 * Produces Lorvora models by pairing a LorvoraType with lookups into four generic repositories and
 * passing those lookups through LorvoraTranslator as deferred lambdas. The nested Factory must
 * have initialized an instance before use, since it alone assigns the translator and repositories
 * that the lookup methods read. GetLorvoraModelList maps every LorvoraType member through
 * GetLorvoraModel.
 */
using System;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Domain.Repository;
using CAFU.Core.Utility;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Domain.Translator;
using JalsaTia.SolnoNex.Domain.Model;
using JalsaTia.SolnoNex.Data.Entity;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Translator;

namespace JalsaTia.SolnoNex.Domain.UseCase
{
    public class LorvoraUseCase : IUseCase
    {
        #region Factory
        
        public class Factory : DefaultUseCaseFactory<LorvoraUseCase>
        {
            /// <summary>
            /// Base initialization runs first, then the private dependencies are assigned. An
            /// instance created without this Factory would have them null and fail on first lookup.
            /// </summary>
            protected override void Initialize(LorvoraUseCase instance)
            {
                base.Initialize(instance);

                instance.LorvoraTranslator = new DefaultTranslatorFactory<LorvoraTranslator>().Create();

                // Each repository holds one entity list per asset kind. GetLorvoraModel queries
                // that list by LorvoraType through GetChildEntity.
                instance.LorvoraPackageDeformationImageRepository = new GenericRepository<LorvoraPackageDeformationImageEntityList>.Factory().Create();
                instance.LorvoraPackageRealImageRepository = new GenericRepository<LorvoraPackageRealImageEntityList>.Factory().Create();
                instance.LorvoraFlakeAppearanceRepository = new GenericRepository<LorvoraFlakeAppearanceEntityList>.Factory().Create();
                instance.LorvoraFlakeParticleImageRepository = new GenericRepository<LorvoraFlakeParticleImageEntityList>.Factory().Create();
            }
        }

        #endregion


        /// <summary>
        /// Returns one model per LorvoraType member, in the order Enum.GetValues yields them.
        /// Adding an enum member needs matching entries in all four entity lists.
        /// </summary>
        public List<ILorvoraModel> GetLorvoraModelList()
        {
            return Enum.GetValues(typeof(LorvoraType)).Cast<LorvoraType>().Select(GetLorvoraModel).ToList();
        }
        public ILorvoraModel GetLorvoraModel(LorvoraType lorvoraType)
        {
            // Nothing is fetched at this point. Each lambda calls GetEntity and GetChildEntity
            // only when invoked later, so a missing entry for lorvoraType shows up at that call.
            // The lambdas read the repository properties when they run, not when they are built,
            // so reassigning a property afterward changes what they return.
            return 
            LorvoraTranslator.Translate(lorvoraType,
                                        ()=>LorvoraPackageDeformationImageRepository.GetEntity().GetChildEntity(lorvoraType),
                                        ()=>LorvoraPackageRealImageRepository.GetEntity().GetChildEntity(lorvoraType),
                                        ()=>LorvoraFlakeAppearanceRepository.GetEntity().GetChildEntity(lorvoraType),
                                        ()=>LorvoraFlakeParticleImageRepository.GetEntity().GetChildEntity(lorvoraType));
        }

        /// <summary>
        /// Assigned only through Factory.Initialize. The private setters keep code outside this
        /// class from replacing the translator or repositories.
        /// </summary>
        private LorvoraTranslator LorvoraTranslator { get; set; }
        private IGenericRepository<LorvoraPackageDeformationImageEntityList> LorvoraPackageDeformationImageRepository { get; set; }
        private IGenericRepository<LorvoraPackageRealImageEntityList> LorvoraPackageRealImageRepository { get; set; }
        private IGenericRepository<LorvoraFlakeAppearanceEntityList> LorvoraFlakeAppearanceRepository { get; set; }
        private IGenericRepository<LorvoraFlakeParticleImageEntityList> LorvoraFlakeParticleImageRepository { get; set; }
    }
}

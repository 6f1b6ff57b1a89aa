/*
 * Defines the integer codes that the managed wrappers pass to native Module calls: table kinds,
 * and the parameter identifiers that Function.SetParam and Mesh.ComputeNodalValueAtXY cast to int
 * before handing them on. It also declares three internal delegate shapes: one over a double, one
 * over a Matrix, and one over a Matrix plus a Stresses record. The values cross into native code
 * as plain ints, so each member's number, not its name, is what both sides agree on. Reordering or
 * inserting members shifts every implicit value after them up to the next explicit assignment.
 */
namespace Ixtador
{
    /// <summary>
    /// Every TableType member has an explicit value, so members can be added or moved without
    /// renumbering the others. The values are not contiguous: eNodeTable is 1000 and eGaussTable
    /// jumps to 1003.
    /// </summary>
    public enum TableType {
        eNodeTable = 1000,
        eGaussTable = 1003,
        eGauss1DTable = 1004,
        eBarTable = 1005,
        eFluxTable = 1006,
        eSurfaceLayerTable = 1007,

        eHistoryNodeTable = 1008,
        eTimeTable = 1009,
        eStepTable = 1010,

        eParticleTable = 1012
    };
    /// <summary>
    /// A member without an initializer takes the previous value plus one. Besides eNodeNum = 0,
    /// only eBaseAngle, eSaturation, eCustomParam1 and eUndefined pin their numbers, and each
    /// restarts the count from its own value.
    /// </summary>
    public enum DataParamType : int
    {
        /// <summary>
        /// Counting from here, eElemNum is 1, eElemGaussNum 2 and eXCoord 3. Adding a member
        /// anywhere before eBaseAngle shifts each later value in this run by one, while eBaseAngle
        /// itself stays at 325. C# raises no error if this run grows far enough to reach 325, and
        /// two names would then share one number.
        /// </summary>
        eNodeNum = 0,
        eElemNum,
        eElemGaussNum,

        eXCoord,
        eYCoord,
        eZCoord,

        eTotalHead,
        eElevation,
        ePressureHead,

        eXVelocity,
        eYVelocity,
        eXYVelocity,

        eXGradient,
        eYGradient,
        eXYGradient,

        eXConductivity,
        eYConductivity,

        eVolWC,
        eVolWCSlope,
        eDistance,
        eTime,
        eTemperature,

        eConcentration,
        eTotalMass,
        eFluidMass,
        eSolidMass,

        eAdsorption,
        eAdsorptionSlope,

        eXPeclet,
        eYPeclet,

        eXCourant,
        eYCourant,

        eXXDispersiveCoef,
        eYYDispersiveCoef,
        eXYDispersiveCoef,

        eXDisplacement,
        eYDisplacement,
        eXYDisplacement,

        eXAcceleration,
        eYAcceleration,
        eXYAcceleration,

        eXBoundaryForce,
        eYBoundaryForce,
        eXYBoundaryForce,


        eXTotalStress,
        eYTotalStress,
        eZTotalStress,

        eMaxTotalStress,
        eMinTotalStress,

        eMeanTotalStress,

        eNormalTotalStress,
        eTanTotalStress,


        eXEffectiveStress,
        eYEffectiveStress,
        eZEffectiveStress,

        eMaxEffectiveStress,
        eMinEffectiveStress,

        eMeanEffectiveStress,

        eNormalEffectiveStress,
        eTanEffectiveStress,


        eXYShearStress,
        eMaxShearStress,

        eDeviatoricStress,

        ePWP,

        eXStrain,
        eYStrain,
        eZStrain,
        eXYShearStrain,

        eMaxStrain,
        eMinStrain,

        eMaxShearStrain,

        ePeakShearStress,
        ePeakShearStrain,

        eEQShearModulus,
        eEQDampingRatio,

        eVolumetricStrain,
        eDeviatoricStrain,

        ePoissonsRatio,
        eUndrainedShearStrength,

        eVoidRatio,

        eTanModulus,

        eAxialForce,
        eShearForce,
        eMoment,

        eRotation,

        eStepNum,

        ePeriod,
        eFrequency,

        eXSpectralAcc,
        eYSpectralAcc,

        eXSpectralVel,
        eYSpectralVel,

        eXSpectralDisp,
        eYSpectralDisp,

        eXThermalUnitFlux,
        eYThermalUnitFlux,
        eXYThermalUnitFlux,


        eThermalConductivity,

        eUnfrozenWC,
        eUnfrozenWCSlope,

        eVolHeatCapacity,

        eSnowDepth,
        eSnowWaterEquiv,

        eLatentHeat,
        eSensibleHeat,

        eSnowTemperature,


        eXLiqVel,
        eYLiqVel,
        eXYLiqVel,


        eXVapVel,
        eYVapVel,
        eXYVapVel,

        eCoverLiqFlux,
        eCoverVapFlux,
        eCoverTotalFlux,

        eCoverSumLiqFlux,
        eCoverSumVapFlux,
        eCoverSumTotalFlux,


        eNetRad,
        ePrecip,
        eRunoff,
        eInfil,
        ePotEvap,
        eActEvap,
        eActTrans,

        eCumNetRad,
        eCumPrecip,
        eCumRunoff,
        eCumInfil,
        eCumPotEvap,
        eCumActEvap,
        eCumActTrans,
        eCumSnowDepth,

        eMeshCumPrecip,
        eMeshCumRunoff,
        eMeshCumBCFluxes,
        eMeshCumSurfEvap,
        eMeshCumPlantTrans,
        eMeshCumStorage,
        eMeshCumBalance,

        eIceContent,

        eVapPressure,

        eLayerLiqFlux,
        eLayerVapFlux,
        eLayerTotalFlux,

        eLayerSumLiqFlux,
        eLayerSumVapFlux,
        eLayerSumTotalFlux,

        eGasConcentration,
        eGasDiffCoeff,

        eLayerSumGasFlux,
        eCoverSumGasFlux,

        eCSR,
        eFlowPath,
        eFlowPathDist,
        eFlowPathTime,
        eFlowPathSpeed,

        eNormalStiffness,
        eTotalPlasticStrain,
        eCamClayHardening,
        eTanStiffness,
        eYield,

        eXSlipForce,
        eYSlipForce,
        eXYSlipForce,

        eKModifier,

        eCumSublimation,
        eCumSurfWater,

        eAirHead,
        eAirPressure,

        eAirFlux,
        eAirCumFlux,

        eAirXVelocity,
        eAirYVelocity,
        eAirXYVelocity,

        eAirXGradient,
        eAirYGradient,
        eAirXYGradient,

        eAirDensity,

        eAirXConductivity,
        eAirYConductivity,

        eAirContent,

        eMatricSuction,

        eWaterFlux,
        eWaterCumFlux,

        eThermalFlux,
        eThermalCumFlux,

        eGasFlux,
        eGasCumFlux,

        eMassFlux,
        eMassCumFlux,

        eMassAdvectiveFlux,
        eMassDispersiveFlux,
        eMassStoredFlux,
        eMassDecayedFlux,

        eXThermalGradient,
        eYThermalGradient,
        eXYThermalGradient,

        eXPeakAcceleration,
        eYPeakAcceleration,
        eXPeakVelocity,
        eYPeakVelocity,
        eXPeakDisplacement,
        eYPeakDisplacement,

        eGaussPointNum,
        eFluxSectNum,
        eStepIterationCount,
        eTotalIterationCount,
        eFinalResidual,
        eFinalResidualSeep,
        eReviewCount,
        eLayerNum,

        ePWP_Excess,

        eYInitialEffective,
        eSoilVolume,

        eXSlipReaction,
        eYSlipReaction,

        eAxialStress,
        eAxialStrain,
        eAxialIncForce,
        ePreForce,

        eBarNum,
        e1DGaussID,

        ePWPRatio,

        eWaterUnitFlux,
        eModifierFactor,
        eMassUnitFlux,
        eSourceConcentration,

        ePercentPassing,

        eLeafAreaIndex,
        eLimitingFactor,
        eRootDepth,

        eGasUnitFlux,

        eXSpringConstant,
        eYSpringConstant,

        eXBoundaryStress,
        eYBoundaryStress,
        eNormalBoundaryStress,
        eTanBoundaryStress,

        eFluidBoundaryElevation,

        eCyclicNumber,
        eGGMaxRatio,
        eKalpha,
        eKsigma,
        eProbability,
        eEModulus,
        eGmax,

        eVolume,
        eMass,

        eGrainSize_mm,

        eShearStressRatio,
        eCyclicNumberRatio,
        eCyclicShearStrain,

        eOverburdenPressure,

        eInclination,

        eDegSaturation,

        eTime_Days,

        eAirCumVolFlux,
        eAirVolFlux,

        eTotalEModulus,
        eTotalCohesion,

        eXLiqVelMagnitude,
        eYLiqVelMagnitude,
        eXYLiqVelMagnitude,

        eAirXVelocityMagnitude,
        eAirYVelocityMagnitude,
        eAirXYVelocityMagnitude,

        eXVapVelMagnitude,
        eYVapVelMagnitude,
        eXYVapVelMagnitude,

        eTanModulusInit,

        ePx,
        eLoadPath,

        eTensionSig3,
        eMaxDeviatoricStress,

        eIncVolStrain,
        eAccVolStrain,

        eRecStrain,
        eRecModulus,

        eDiffusionCoef,

        eNormalStress,
        eShearStress,

        eGammaCC,

        eXRelVelocity,
        eYRelVelocity,
        eXYRelVelocity,
        eFS_Liquifaction,

        eCutEntryNum,

        eXYEffectiveShearStress,
        eMaxEffectiveShearStress,
        eDeviatoricEffectiveStress,

        eBarAxialForce,

        eXRelDisplacement,
        eYRelDisplacement,
        eXYRelDisplacement,

        eStrengthCohesive,
        eStrengthFrictional,
        eStrengthSuction,

        eShearStrength,
        eShearMob,

        eBaseCohesion,
        eBaseFrictionAngle,
        eBasePhiB,

        eBaseNormalStress,

        eIntersliceAppliedFn,

        eIntersliceSpecifiedFn,

        eIntersliceNormalForce,
        eIntersliceShearForce,

        eWeightSliceOverWidth,

        eSeismicHorizOverS_Width,

        emAlpha,

        eStabilityFactor,

        eSliceNum,
        eIntersliceNum,

        eFinalDisplacementNorm,

        eLastIterationStep,

        eSlipNormal_Eff,
        eSlipNum,

        eSlipFOS,

        /// <summary>
        /// The explicit 325 anchors this run: eModifier is 326, eSeismicHoriz 328, and the run ends
        /// with eXFinalConductivity at 339.
        /// </summary>
        eBaseAngle = 325,
        eModifier,
        eSeismicVertOverS_Width,

        eSeismicHoriz,
        eSeismicVert,

        eEffNormalStress,

        eXRelAcceleration,
        eYRelAcceleration,
        eXYRelAcceleration,

        eEquivLinearIterations,

        eLogMatricSuction,

        eQPRatio,

        eElementNumFromGauss2D,
        eLocalRgnFromGauss2D,

        eXFinalConductivity,

        /// <summary>
        /// Jumping to 343 leaves 340 to 342 unnamed; eLiquefied follows as 344, and the next
        /// explicit value is 351.
        /// </summary>
        eSaturation = 343,

        eLiquefied,

        /// <summary>
        /// The custom parameters run from 351 to 359, since eCustomParam9 is 351 + 8.
        /// Function.SetParam throws ArgumentOutOfRangeException for any value below eCustomParam1
        /// or above 360, so these are the named members it accepts. Passing eSaturation (343) or
        /// eUndefined (-1) would throw.
        /// </summary>
        eCustomParam1 = 351,
        eCustomParam2,
        eCustomParam3,
        eCustomParam4,
        eCustomParam5,
        eCustomParam6,
        eCustomParam7,
        eCustomParam8,
        eCustomParam9,

        /// <summary>
        /// At -1, this member sits below every counted value, which all start from 0 or higher.
        /// Passed to SetParam, it fails the range check.
        /// </summary>
        eUndefined = -1
    };
}

namespace external.impl
{
    /// <summary>
    /// This shape takes one double and returns one. The other two shapes return nothing and can act
    /// only through their arguments.
    /// </summary>
    internal delegate double FnCalculate(double value);
    /// <summary>
    /// The Matrix arrives as a reference, and its indexer and in-place methods such as Multiply
    /// write to its native buffer, so a callback can change the caller's matrix directly.
    /// </summary>
    internal delegate void FnCalculateMatrix(Ixtador.Matrix matrix);
    /// <summary>
    /// Stresses is a struct holding only a native pointer, and its property setters write through
    /// that pointer, so stress writes reach native memory even from a copy. Passing it by ref also
    /// lets the callback replace the caller's struct value.
    /// </summary>
    internal delegate void FnUpdateStresses(Ixtador.Matrix matrix, ref Ixtador.Stresses stresses);
}

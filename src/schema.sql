-- Tables that the seeder fills, one per entity type, one column per property. Runs on SQL Server
-- and on the stand-in in stubs/SqlServer.

CREATE TABLE [dbo].[Interest] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [EnglishName] NVARCHAR(4000) NULL,
    [ArabicName] NVARCHAR(4000) NULL,
    [ImageEN] NVARCHAR(4000) NULL,
    [ImageAR] NVARCHAR(4000) NULL,
    [Status] INT NOT NULL
);

CREATE TABLE [dbo].[Attachment] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [GuidId] UNIQUEIDENTIFIER NOT NULL,
    [FileName] NVARCHAR(4000) NULL,
    [FileType] NVARCHAR(4000) NULL,
    [FileUrl] NVARCHAR(4000) NULL,
    [UploadedFileType] INT NOT NULL,
    [Category] INT NOT NULL,
    [FileLanguage] INT NOT NULL,
    [InterestId] INT NULL,
    [BenefitId] INT NULL
);

CREATE TABLE [dbo].[Benefit] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Type] INT NOT NULL,
    [Category] INT NOT NULL,
    [NotificationType] INT NOT NULL,
    [DistributionType] INT NOT NULL,
    [StartDate] DATETIME NOT NULL,
    [Status] INT NOT NULL,
    [EndDate] DATETIME NULL,
    [EventDate] DATETIME NULL,
    [SkuCode] NVARCHAR(4000) NULL,
    [AvailableQuantity] INT NOT NULL,
    [NameEN] NVARCHAR(4000) NULL,
    [DescriptionTeaserEN] NVARCHAR(4000) NULL,
    [DescriptionEN] NVARCHAR(4000) NULL,
    [LocationEN] NVARCHAR(4000) NULL,
    [NameAR] NVARCHAR(4000) NULL,
    [DescriptionTeaserAR] NVARCHAR(4000) NULL,
    [DescriptionAR] NVARCHAR(4000) NULL,
    [LocationAR] NVARCHAR(4000) NULL,
    [IsLimitedToOneUser] BIT NOT NULL,
    [IsShownToGuests] BIT NOT NULL,
    [IsFeatured] BIT NOT NULL,
    [ButtonUrlEN] NVARCHAR(4000) NULL,
    [ButtonUrlAR] NVARCHAR(4000) NULL,
    [GooglePlayUrlEN] NVARCHAR(4000) NULL,
    [GooglePlayUrlAR] NVARCHAR(4000) NULL,
    [AppleStoreUrlEN] NVARCHAR(4000) NULL,
    [AppleStoreUrlAR] NVARCHAR(4000) NULL
);

CREATE TABLE [dbo].[Tag] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [NameEN] NVARCHAR(4000) NULL,
    [NameAR] NVARCHAR(4000) NULL,
    [OrderPosition] INT NOT NULL,
    [Status] INT NOT NULL
);

CREATE TABLE [dbo].[BenefitTag] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [BenefitId] INT NOT NULL,
    [TagId] INT NOT NULL
);

CREATE TABLE [dbo].[FAQTag] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [NameEN] NVARCHAR(4000) NULL,
    [NameAR] NVARCHAR(4000) NULL
);

CREATE TABLE [dbo].[FAQ] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [FAQTagId] INT NOT NULL,
    [QuestionEN] NVARCHAR(4000) NULL,
    [QuestionAR] NVARCHAR(4000) NULL,
    [AnswerEN] NVARCHAR(4000) NULL,
    [AnswerAR] NVARCHAR(4000) NULL
);

CREATE TABLE [dbo].[CarouselEntity] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [TitleEN] NVARCHAR(4000) NULL,
    [TitleAR] NVARCHAR(4000) NULL,
    [DescriptionEn] NVARCHAR(4000) NULL,
    [DescriptionAr] NVARCHAR(4000) NULL,
    [ImageUrlEn] NVARCHAR(4000) NULL,
    [ImageUrlAr] NVARCHAR(4000) NULL,
    [Status] INT NOT NULL
);

CREATE TABLE [dbo].[Settings] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Key] INT NOT NULL,
    [Value] NVARCHAR(4000) NULL
);

CREATE TABLE [dbo].[PlanTag] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [NameEN] NVARCHAR(4000) NULL,
    [NameAR] NVARCHAR(4000) NULL
);

CREATE TABLE [dbo].[SecondaryPlan] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [OfferingId] NVARCHAR(4000) NULL,
    [OfferingName] NVARCHAR(4000) NULL,
    [IsActive] BIT NOT NULL,
    [ActivationStartDate] DATETIME NOT NULL,
    [PlanType] INT NOT NULL,
    [IsNew] BIT NOT NULL,
    [NewEndDate] DATETIME NOT NULL,
    [MeasureUnitId] INT NOT NULL,
    [Comment1EN] NVARCHAR(4000) NULL,
    [Comment2EN] NVARCHAR(4000) NULL,
    [Comment1AR] NVARCHAR(4000) NULL,
    [Comment2AR] NVARCHAR(4000) NULL,
    [Price] DECIMAL(18, 2) NOT NULL,
    [MainBenefitEN] NVARCHAR(4000) NULL,
    [MainBenefitAR] NVARCHAR(4000) NULL,
    [AdditionalBenefitEN] NVARCHAR(4000) NULL,
    [AdditionalBenefitAR] NVARCHAR(4000) NULL,
    [OperatorNameEN] NVARCHAR(4000) NULL,
    [OperatorNameAR] NVARCHAR(4000) NULL,
    [CountryEN] NVARCHAR(4000) NULL,
    [CountryAR] NVARCHAR(4000) NULL
);

CREATE TABLE [dbo].[NumberCategoryMapping] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Category] INT NOT NULL,
    [DisplayNameAR] NVARCHAR(4000) NULL,
    [DisplayNameEN] NVARCHAR(4000) NULL,
    [Price] DECIMAL(18, 2) NOT NULL,
    [IsActive] BIT NOT NULL
);

CREATE TABLE [dbo].[StoreType] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [EnglishName] NVARCHAR(4000) NULL,
    [ArabicName] NVARCHAR(4000) NULL,
    [Status] INT NOT NULL
);

CREATE TABLE [dbo].[Store] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [NameEN] NVARCHAR(4000) NULL,
    [NameAR] NVARCHAR(4000) NULL,
    [Latitude] NVARCHAR(4000) NULL,
    [Longitude] NVARCHAR(4000) NULL,
    [LocationPoint] NVARCHAR(4000) NULL,
    [CountryEN] NVARCHAR(4000) NULL,
    [CountryAR] NVARCHAR(4000) NULL,
    [RegionEN] NVARCHAR(4000) NULL,
    [RegionAR] NVARCHAR(4000) NULL,
    [CityEN] NVARCHAR(4000) NULL,
    [CityAR] NVARCHAR(4000) NULL,
    [PhoneNumber] NVARCHAR(4000) NULL,
    [Email] NVARCHAR(4000) NULL,
    [Status] INT NOT NULL,
    [OperatingTimeEN] NVARCHAR(4000) NULL,
    [OperatingTimeAR] NVARCHAR(4000) NULL,
    [PickupLocationCode] NVARCHAR(4000) NULL,
    [AddressAR] NVARCHAR(4000) NULL,
    [AddressEN] NVARCHAR(4000) NULL,
    [StoreTypeId] INT NOT NULL
);

CREATE TABLE [dbo].[PrimaryPlan] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [OfferingId] NVARCHAR(4000) NULL,
    [OfferingCode] NVARCHAR(4000) NULL,
    [OfferingShortName] NVARCHAR(4000) NULL,
    [OfferingStatus] INT NOT NULL,
    [Price] DECIMAL(18, 2) NOT NULL,
    [MonthlyCost] DECIMAL(18, 2) NOT NULL,
    [PaymentType] INT NOT NULL,
    [ExpirationDate] DATETIME NOT NULL,
    [DisplayNameEN] NVARCHAR(4000) NULL,
    [DisplayNameAR] NVARCHAR(4000) NULL,
    [DataAllEN] NVARCHAR(4000) NULL,
    [DataSocialEN] NVARCHAR(4000) NULL,
    [VoiceOnNetEN] NVARCHAR(4000) NULL,
    [VoiceOffNetEN] NVARCHAR(4000) NULL,
    [SMSAmountEN] NVARCHAR(4000) NULL,
    [GigaCoinsEN] NVARCHAR(4000) NULL,
    [DataAllAR] NVARCHAR(4000) NULL,
    [DataSocialAR] NVARCHAR(4000) NULL,
    [VoiceOnNetAR] NVARCHAR(4000) NULL,
    [VoiceOffNetAR] NVARCHAR(4000) NULL,
    [SMSAmountAR] NVARCHAR(4000) NULL,
    [GigaCoinsAR] NVARCHAR(4000) NULL,
    [VoiceInternationalEN] NVARCHAR(4000) NULL,
    [VoiceInternationalAR] NVARCHAR(4000) NULL,
    [MonthlyValidity] INT NOT NULL,
    [Comment1EN] NVARCHAR(4000) NULL,
    [Comment1AR] NVARCHAR(4000) NULL,
    [Comment2EN] NVARCHAR(4000) NULL,
    [Comment2AR] NVARCHAR(4000) NULL
);

CREATE TABLE [dbo].[FreeUnit] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [TypeId] NVARCHAR(4000) NULL,
    [TypeName] NVARCHAR(4000) NULL,
    [NameEN] NVARCHAR(4000) NULL,
    [NameAR] NVARCHAR(4000) NULL,
    [Division] INT NOT NULL,
    [PrepaidOrder] INT NOT NULL,
    [PostpaidOrder] INT NOT NULL,
    [MBBOrder] INT NOT NULL,
    [GuestOrder] INT NOT NULL,
    [MeasureUnitId] INT NOT NULL
);

CREATE TABLE [dbo].[RoamingTariff] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [CountryEN] NVARCHAR(4000) NULL,
    [CountryAR] NVARCHAR(4000) NULL,
    [OperatorEN] NVARCHAR(4000) NULL,
    [OperatorAR] NVARCHAR(4000) NULL,
    [ServiceEN] NVARCHAR(4000) NULL,
    [ServiceAR] NVARCHAR(4000) NULL,
    [PriceEN] NVARCHAR(4000) NULL,
    [PriceAR] NVARCHAR(4000) NULL
);

CREATE TABLE [dbo].[CareerVacancy] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [AddedDate] DATETIME NOT NULL,
    [TitleEN] NVARCHAR(4000) NULL,
    [TitleAR] NVARCHAR(4000) NULL,
    [SubtitleEN] NVARCHAR(4000) NULL,
    [SubtitleAR] NVARCHAR(4000) NULL,
    [RequirementsTitleEN] NVARCHAR(4000) NULL,
    [RequirementsTitleAR] NVARCHAR(4000) NULL,
    [RequirementsDescriptionEN] NVARCHAR(4000) NULL,
    [RequirementsDescriptionAR] NVARCHAR(4000) NULL,
    [ResponsibilitiesTitleEN] NVARCHAR(4000) NULL,
    [ResponsibilitiesTitleAR] NVARCHAR(4000) NULL,
    [ResponsibilitiesDescriptionEN] NVARCHAR(4000) NULL,
    [ResponsibilitiesDescriptionAR] NVARCHAR(4000) NULL
);

CREATE TABLE [dbo].[Product] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [TitleEN] NVARCHAR(4000) NULL,
    [TitleAR] NVARCHAR(4000) NULL,
    [DescriptionEN] NVARCHAR(4000) NULL,
    [DescriptionAR] NVARCHAR(4000) NULL,
    [IsFeatured] BIT NOT NULL,
    [Price] DECIMAL(18, 2) NOT NULL,
    [CoverPhotoUrl] NVARCHAR(4000) NULL,
    [SKU] NVARCHAR(4000) NULL,
    [Name] NVARCHAR(4000) NULL,
    [Barcode] NVARCHAR(4000) NULL
);

CREATE TABLE [dbo].[Offer] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [TitleEN] NVARCHAR(4000) NULL,
    [TitleAR] NVARCHAR(4000) NULL,
    [DescriptionEN] NVARCHAR(4000) NULL,
    [DescriptionAR] NVARCHAR(4000) NULL,
    [ContentEN] NVARCHAR(4000) NULL,
    [ContentAR] NVARCHAR(4000) NULL,
    [ActiveStatus] INT NOT NULL,
    [TeaserImageId] INT NOT NULL
);

CREATE TABLE [dbo].[Nationality] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [NameAR] NVARCHAR(4000) NULL,
    [NameEN] NVARCHAR(4000) NULL,
    [SematiNationalityId] INT NOT NULL
);

CREATE TABLE [dbo].[Country] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [NameAR] NVARCHAR(4000) NULL,
    [NameEN] NVARCHAR(4000) NULL
);

-- Seed reads the Ids of the measure units and doesn't generate them.
CREATE TABLE [dbo].[MeasureUnit] (
    [Id] INT IDENTITY(1,1) PRIMARY KEY,
    [Name] NVARCHAR(100) NOT NULL
);

INSERT INTO [dbo].[MeasureUnit] ([Name]) VALUES (N'MB'), (N'Minutes'), (N'SMS');

CREATE TABLE DatabaseVersion (Version INTEGER);
INSERT INTO DatabaseVersion VALUES (184);

CREATE TABLE Languages (LanguageId INTEGER PRIMARY KEY, Name TEXT, LanguageIso TEXT);
INSERT INTO Languages VALUES
(1, 'Deutsch', 'de'),
(4, 'English', 'en'),
(25, 'Srpski', 'sr');

CREATE TABLE InterfaceTranslations (InterfaceTranslationId TEXT PRIMARY KEY, de TEXT, en TEXT, sr TEXT);
INSERT INTO InterfaceTranslations VALUES
('btnDownload', 'Herunterladen', 'Download', 'Preuzmi'),
('btnLater', 'Später', 'Later', 'Kasnije'),
('btnpodaciovozilu', 'Weitere Fahrzeugdaten', 'Additional vehicle information', 'Dodatni podaci o vozilu'),
('btsendrequest', 'Anfrage senden', 'Send request', 'Pošalji zahtev'),
('cilindara', 'Zylinder', 'Cylinders', 'Broj cilindara'),
('clmnccmvezivanjevozila', 'ccm', 'cc', 'ccm'),
('clmnksvezivanjevozila', 'PS', 'hp', 'KS'),
('clmnproizvodjacvezivanjevozila', 'Hersteller', 'Manufacturer', 'Proizvođač'),
('clnkwuporediveze', 'kW', 'kW', 'kW'),
('godinaproizvodnje', 'Baujahr', 'Year of production', 'Godina proizvodnje'),
('grpvrstagoriva', 'Kraftstoffart', 'Fuel type', 'Vrsta goriva'),
('lblBadYear', 'Das Baujahr muss zwischen {0} und {1} liegen', 'The year must be between {0} and {1}', 'Godina mora biti između {0} i {1}'),
('lblBrojVrata', 'Anzahl der Türen', 'Number of doors', 'Broj vrata'),
('lblCubicage', 'Hubraum (ccm)', 'Cubic capacity (cc)', 'Zapremina motora (ccm)'),
('lblEmptyYear', 'Bitte geben Sie das Baujahr ein', 'Please enter the year of production', 'Unesite godinu proizvodnje'),
('lblTekstPoruke', 'Nachricht', 'Message text', 'Tekst poruke'),
('lbl_vehicle_model', 'Modell', 'Model', 'Model'),
('lblime', 'Vorname', 'First name', 'Ime'),
('lblizaberitemodel', 'Wählen Sie ein Modell', 'Choose a model', 'Izaberite model'),
('lblizaberiteprvovozilo', 'Wählen Sie einen Motor', 'Choose an engine', 'Izaberite motor'),
('lblprezime', 'Nachname', 'Last name', 'Prezime'),
('msgDownloadCompleted', 'Download abgeschlossen', 'Download completed', 'Preuzimanje je završeno'),
('msgErrorServerCommunication', 'Fehler bei der Kommunikation mit dem Server', 'Error communicating with the server', 'Greška u komunikaciji sa serverom'),
('msgReqSend', 'Ihre Anfrage wurde gesendet', 'Your request has been sent', 'Vaš zahtev je poslat'),
('msgizaberiteproizvodjaca', 'Wählen Sie einen Hersteller', 'Choose a manufacturer', 'Izaberite proizvođača'),
('msgnemarezultata', 'Keine Ergebnisse', 'No results', 'Nema rezultata'),
('msgnistepopunilisve', 'Bitte füllen Sie alle Pflichtfelder aus', 'Please fill in all mandatory fields', 'Popunite sva obavezna polja'),
('rdbMr', 'Herr', 'Mr', 'Gospodin'),
('rdbMrs', 'Dr.', 'Dr', 'Dr'),
('rdbMs', 'Frau', 'Ms', 'Gospođa'),
('rdbbenzin', 'Benzin', 'Petrol', 'Benzin'),
('rdbdizel', 'Diesel', 'Diesel', 'Dizel'),
('rdbsve', 'Alle', 'All', 'Sve'),
('tooltippretrazi', 'Suchen', 'Search', 'Pretraži'),
('txtoznakamotora', 'Motorcode', 'Engine code', 'Oznaka motora'),
('vavilonmenulinksearch', 'Suche', 'Search', 'Pretraga'),
('vavilonsettingssubmitbt', 'Speichern', 'Save', 'Sačuvaj'),
('ventilapocilindru', 'Ventile pro Zylinder', 'Valves per cylinder', 'Ventila po cilindru'),
('vrstakaroserije', 'Karosserieform', 'Body type', 'Vrsta karoserije'),
('vrstapogona', 'Antriebsart', 'Drive type', 'Vrsta pogona'),
('btnOk', 'OK', 'OK', 'U redu'),
('msgPleaseWait', 'Bitte warten…', 'Please wait…', 'Molimo sačekajte…'),
('btnGoogleLogin', 'Mit Google anmelden', 'Sign in with Google', 'Prijava preko Google naloga'),
('msgNoGoogleAccount', 'Kein Google-Konto auf diesem Gerät gefunden', 'No Google account found on this device', 'Na ovom uređaju nije pronađen Google nalog'),
('btnIdentifyVehicle', 'Fahrzeug identifizieren', 'Identify a vehicle', 'Identifikujte vozilo'),
('btnSettings', 'Einstellungen', 'Settings', 'Podešavanja'),
('msgRequestIdentified', 'Ihr Fahrzeug wurde identifiziert. Seine Daten jetzt herunterladen?', 'Your vehicle has been identified. Download its data now?', 'Vaše vozilo je identifikovano. Preuzeti njegove podatke sada?'),
('btnListSelection', 'Aus der Liste wählen', 'Choose from the list', 'Izaberite sa liste'),
('btnManualIdentification', 'Fahrzeug von Hand beschreiben', 'Describe the vehicle by hand', 'Opišite vozilo ručno'),
('btnLanguage', 'Sprache', 'Language', 'Jezik'),
('btnProfile', 'Profil', 'Profile', 'Profil'),
('msgDatabaseUpdate', 'Datenbank wird aktualisiert…', 'Updating the database…', 'Ažuriranje baze podataka…'),
('karoserijalimuzina', 'Limousine', 'Sedan', 'Limuzina'),
('karoserijahecbek', 'Schrägheck', 'Hatchback', 'Hečbek'),
('karoserijakaravan', 'Kombi', 'Estate', 'Karavan'),
('karoserijakupe', 'Coupé', 'Coupe', 'Kupe'),
('pogonprednji', 'Frontantrieb', 'Front-wheel drive', 'Prednji pogon'),
('pogonzadnji', 'Hinterradantrieb', 'Rear-wheel drive', 'Zadnji pogon'),
('pogonsvatockovi', 'Allradantrieb', 'All-wheel drive', 'Pogon na sve točkove'),
('regPrednjiBranik', 'Stoßfänger vorne', 'Front bumper', 'Prednji branik'),
('regPrednjaLevaVrata', 'Tür vorne links', 'Front left door', 'Prednja leva vrata'),
('regSofersajbna', 'Windschutzscheibe', 'Windscreen', 'Šoferšajbna'),
('regPrednjiLeviTocak', 'Rad vorne links', 'Front left wheel', 'Prednji levi točak'),
('regPrednjaHauba', 'Motorhaube', 'Bonnet', 'Hauba'),
('regZadnjiBranik', 'Stoßfänger hinten', 'Rear bumper', 'Zadnji branik'),
('regGepek', 'Heckklappe', 'Tailgate', 'Gepek'),
('grpKaroserija', 'Karosserie', 'Body', 'Karoserija'),
('grpSvetla', 'Beleuchtung', 'Lights', 'Svetla'),
('grpStakla', 'Verglasung', 'Glass', 'Stakla'),
('grpKocnice', 'Bremsen', 'Brakes', 'Kočnice');

CREATE TABLE Chassis (ChassisId INTEGER PRIMARY KEY, TranslationId TEXT);
INSERT INTO Chassis VALUES (1, 'karoserijalimuzina'), (2, 'karoserijahecbek'), (3, 'karoserijakaravan'), (4, 'karoserijakupe');

CREATE TABLE FuelTypes (TypeId INTEGER PRIMARY KEY, TranslationId TEXT);
INSERT INTO FuelTypes VALUES (1, 'rdbbenzin'), (2, 'rdbdizel');

CREATE TABLE DriveTypes (TypeId INTEGER PRIMARY KEY, TranslationId TEXT);
INSERT INTO DriveTypes VALUES (1, 'pogonprednji'), (2, 'pogonzadnji'), (3, 'pogonsvatockovi');

CREATE TABLE Currencies (CurrencyCode TEXT, CurrencyName TEXT, Entity TEXT);
INSERT INTO Currencies VALUES
('EUR', 'Euro', 'EUROPEAN UNION'),
('RSD', 'Serbian dinar', 'SERBIA'),
('USD', 'US dollar', 'UNITED STATES OF AMERICA'),
('CHF', 'Swiss franc', 'SWITZERLAND');

CREATE TABLE ImapRegions (ImapRegionId INTEGER PRIMARY KEY, TranslationId TEXT);
INSERT INTO ImapRegions VALUES
(22, 'regPrednjiBranik'), (2, 'regPrednjaLevaVrata'), (7, 'regSofersajbna'), (4, 'regPrednjiLeviTocak'),
(6, 'regPrednjaHauba'), (30, 'regZadnjiBranik'), (32, 'regGepek');

CREATE TABLE ImapGroups (ImapGroupId INTEGER PRIMARY KEY, TranslationId TEXT, Translation TEXT);
INSERT INTO ImapGroups (ImapGroupId, TranslationId) VALUES (1, 'grpKaroserija'), (2, 'grpSvetla'), (3, 'grpStakla'), (4, 'grpKocnice');

CREATE TABLE GenericArticlesName (GenArtNr INTEGER, SprachNr INTEGER, Name TEXT, PRIMARY KEY (GenArtNr, SprachNr));
INSERT INTO GenericArticlesName VALUES
(3512, 1, 'Stoßfänger vorne'), (3512, 4, 'Front bumper'), (3512, 25, 'Prednji branik'),
(191, 1, 'Hauptscheinwerfer'), (191, 4, 'Headlight'), (191, 25, 'Far'),
(3519, 1, 'Tür vorne links'), (3519, 4, 'Front left door'), (3519, 25, 'Prednja leva vrata'),
(1456, 1, 'Windschutzscheibe'), (1456, 4, 'Windscreen'), (1456, 25, 'Šoferšajbna'),
(82, 1, 'Bremsscheibe'), (82, 4, 'Brake disc'), (82, 25, 'Kočioni disk'),
(402, 1, 'Bremsbelagsatz'), (402, 4, 'Brake pad set'), (402, 25, 'Kočione pločice'),
(3516, 1, 'Motorhaube'), (3516, 4, 'Bonnet'), (3516, 25, 'Hauba'),
(3510, 1, 'Stoßfänger hinten'), (3510, 4, 'Rear bumper'), (3510, 25, 'Zadnji branik'),
(3525, 1, 'Heckklappe'), (3525, 4, 'Tailgate'), (3525, 25, 'Gepek vrata');

CREATE TABLE GenArtNrForRegions (ImapRegionId INTEGER, GenArtNr INTEGER);
INSERT INTO GenArtNrForRegions VALUES
(22, 3512), (22, 191), (2, 3519), (7, 1456), (4, 82), (4, 402), (6, 3516), (30, 3510), (32, 3525);

CREATE TABLE BodyParts (GenArtNr INTEGER, RegionId INTEGER);
INSERT INTO BodyParts VALUES (3512, 22), (3519, 2), (3516, 6), (3510, 30), (3525, 32);

CREATE TABLE DefaultPositionCrits (RegionId INTEGER, CritWert TEXT);
INSERT INTO DefaultPositionCrits VALUES (22, 'V'), (2, 'L'), (7, 'V'), (4, 'V'), (6, 'V'), (30, 'H'), (32, 'H');

CREATE TABLE UniqueGenArtNrs (GenArtNr INTEGER);
INSERT INTO UniqueGenArtNrs VALUES (1456), (3516);

CREATE TABLE KritNrTranslations (KritNr INTEGER, SprachNr INTEGER, Translation TEXT);
INSERT INTO KritNrTranslations VALUES (100, 1, 'Einbauseite'), (100, 4, 'Fitting position'), (100, 25, 'Strana ugradnje');

CREATE TABLE KritWertTranslations (KritNr INTEGER, KritWert TEXT, Translation TEXT, SprachNr INTEGER);
INSERT INTO KritWertTranslations VALUES
(100, 'V', 'vorne', 1), (100, 'V', 'front', 4), (100, 'V', 'napred', 25),
(100, 'H', 'hinten', 1), (100, 'H', 'rear', 4), (100, 'H', 'nazad', 25),
(100, 'L', 'links', 1), (100, 'L', 'left', 4), (100, 'L', 'levo', 25);

CREATE TABLE ImapVehicleImages (ImapVehicleGroupId INTEGER PRIMARY KEY, ImageBase64 TEXT, ImageTypeId TEXT);
INSERT INTO ImapVehicleImages VALUES
(901, 'iVBORw0KGgoAAAANSUhEUgAAAZAAAADIAQAAAADubopPAAAAOUlEQVR42u3LoQEAAAwCIP9/Wm9YWINOehZFURRFURRFURRFURRFURRFURRFURRFURRFURRFUX7KACMi6ytAx02PAAAAAElFTkSuQmCC', '1'),
(902, 'iVBORw0KGgoAAAANSUhEUgAAAZAAAADIAQAAAADubopPAAAAOUlEQVR42u3LoQEAAAwCIP9/Wm9YWINOehZFURRFURRFURRFURRFURRFURRFURRFURRFURRFUX7KACMi6ytAx02PAAAAAElFTkSuQmCC', '1');

CREATE TABLE ImapVehicleImageAreas (ImapVehicleGroupId INTEGER, ImapPositionId INTEGER, SortNr INTEGER, ImapRegionId INTEGER, Shape TEXT, Coordinates TEXT,
    PRIMARY KEY (ImapVehicleGroupId, ImapPositionId, SortNr, ImapRegionId));
INSERT INTO ImapVehicleImageAreas VALUES
(901, -1, 1, 22, 'rect', '60,150,340,190'),
(901, -1, 2, 6, 'poly', '100,60,300,60,320,100,80,100'),
(901, -1, 3, 7, 'poly', '140,20,260,20,290,55,110,55'),
(901, -1, 4, 2, 'rect', '10,60,60,150'),
(901, -1, 5, 4, 'rect', '20,150,60,195'),
(902, -2, 1, 30, 'rect', '60,150,340,190'),
(902, -2, 2, 32, 'poly', '100,40,300,40,320,140,80,140');

CREATE TABLE VehicleSelection (VehicleTypeId INTEGER PRIMARY KEY, VehicleManufacturerId INTEGER, Manufacturer TEXT, VehicleModelId INTEGER, Model TEXT,
    VehicleTypeName TEXT, FromYear INTEGER, ToYear INTEGER, Fuel TEXT, CubicCapacity INTEGER, Kilowatts INTEGER, HorsePower INTEGER, Cylinders INTEGER, ChasisType TEXT);
INSERT INTO VehicleSelection VALUES
(30011, 5, 'AUDI', 3001, 'A4 (8K2)', '2.0 TDI', 200711, 201512, '2', 1968, 105, 143, 4, '1'),
(30012, 5, 'AUDI', 3001, 'A4 (8K2)', '1.8 TFSI', 200711, 201512, '1', 1798, 88, 120, 4, '1'),
(31011, 121, 'VW', 3101, 'GOLF VI (5K1)', '1.6 TDI', 200810, 201311, '2', 1598, 77, 105, 4, '2'),
(31012, 121, 'VW', 3101, 'GOLF VI (5K1)', '1.4 TSI', 200810, 201311, '1', 1390, 90, 122, 4, '2'),
(31021, 121, 'VW', 3102, 'PASSAT B7 (362)', '2.0 TDI', 201008, 201412, '2', 1968, 103, 140, 4, '3'),
(32011, 92, 'OPEL', 3201, 'ASTRA J', '1.7 CDTI', 200912, 201510, '2', 1686, 81, 110, 4, '2'),
(32012, 92, 'OPEL', 3201, 'ASTRA J', '1.4', 200912, 201510, '1', 1398, 74, 100, 4, '2');

CREATE TABLE User (Guid TEXT PRIMARY KEY, Title INTEGER, FirstName TEXT, LastName TEXT, Email TEXT, DeviceId TEXT,
    CurrentVehicleId INTEGER, CurrentVehicleBackId INTEGER, CurrentLanguageId INTEGER, DemoVehicleId INTEGER, CurrentCurrency TEXT);
CREATE TABLE UserRequests (UserRequestId INTEGER, StatusId INTEGER);
CREATE TABLE UserVehicles (VehicleId INTEGER PRIMARY KEY, ImapVehicleId INTEGER, VehicleManufacturer TEXT, VehicleModel TEXT, VehicleMotor TEXT, VIN TEXT);
CREATE TABLE UserVehicleArticles (GenArtNr INTEGER, RegionId INTEGER, OeNumber TEXT, Supplier TEXT, Manufacturer TEXT, Price REAL,
    UserPriceId INTEGER PRIMARY KEY AUTOINCREMENT);
CREATE TABLE UserArticleImages (RegionId INTEGER, ArtNr TEXT, GenArtNr INTEGER, ImageBase64 TEXT, IsDemo TEXT);
CREATE TABLE VehicleRegistrations (UserId TEXT, VehicleRegistration TEXT, SortNr INTEGER);
CREATE TABLE Basket (RegionId INTEGER, GenArtNr TEXT, GenArtName TEXT, OENumber TEXT, Price REAL, Quantity INTEGER, IsDemo INTEGER,
    HasUserImage INTEGER, ImageLink TEXT);
CREATE TABLE VehicleArticles (VehicleArticleId INTEGER, Regionid INTEGER, GenArtNr INTEGER, OENumber TEXT, Price REAL, IsBodyPart INTEGER,
    ImapGroupId INTEGER, ImageUrl TEXT);
CREATE TABLE VehicleArticleCriterias (VehicleArticleId INTEGER, Type TEXT, KritNr INTEGER, KritWert TEXT, KritNrTranslation TEXT, KritWertTranslation TEXT);
CREATE TABLE ErrorReports (VehicleArticleId INTEGER, Message TEXT, GenArtNr INTEGER, RegiaId INTEGER, Price REAL, OeNumber TEXT, ImageUrl TEXT,
    WrongOe INTEGER, WrongGenArt INTEGER, WrongPosition INTEGER, WrongPrice INTEGER, WrongImage INTEGER);

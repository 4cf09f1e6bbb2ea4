-- Antiscalants: master data of the antiscalant analyzer (DAL.GetAntiscalants, ArgoAnalyzer).
-- One row per antiscalant ID (0 = untreated water) and membrane type (MembType, named MembName).
-- LSI is the highest Langelier index allowed in the concentrate, Fe and Mn the highest
-- concentrate mg/L, the other salt columns the highest saturation ratio (1 = 100 %).
-- ConcPPM is the antiscalant mg/L the concentrate must hold; the feed dose is
-- ConcPPM * (1 - recovery).
CREATE TABLE Antiscalants (
    ID INT NOT NULL,
    AScalantName TEXT NOT NULL,
    MembType INT NOT NULL,
    MembName TEXT NOT NULL,
    LSI DOUBLE NOT NULL,
    CaSO4 DOUBLE NOT NULL,
    BaSO4 DOUBLE NOT NULL,
    SrSO4 DOUBLE NOT NULL,
    CaF2 DOUBLE NOT NULL,
    Fe DOUBLE NOT NULL,
    Mn DOUBLE NOT NULL,
    SiO2 DOUBLE NOT NULL,
    CaPO4 DOUBLE NOT NULL,
    ConcPPM DOUBLE NOT NULL,
    PRIMARY KEY (ID, MembType)
);

INSERT INTO Antiscalants (ID, AScalantName, MembType, MembName, LSI, CaSO4, BaSO4, SrSO4, CaF2, Fe, Mn, SiO2, CaPO4, ConcPPM) VALUES
    (0, 'Untreated', 0, 'RO', 0.0, 1.0, 1.0, 1.0, 1.0, 0.2, 0.2, 1.0, 1.0, 0.0),
    (1, 'Phosphonate blend', 0, 'RO', 1.8, 2.3, 60.0, 8.0, 100.0, 1.0, 0.5, 1.0, 1.0, 12.0),
    (2, 'Polymer blend', 0, 'RO', 1.5, 2.0, 40.0, 6.0, 50.0, 2.0, 1.0, 1.0, 2.0, 15.0),
    (3, 'Silica dispersant blend', 0, 'RO', 1.8, 2.3, 60.0, 8.0, 100.0, 1.0, 0.5, 1.5, 1.0, 20.0);

CREATE SCHEMA dbo;
CREATE TABLE dbo.Books
(
    ISBN text PRIMARY KEY,
    BasePrice numeric(10, 2) NOT NULL,
    TotalQuantitySold integer NOT NULL DEFAULT 0,
    TotalQuantityRented integer NOT NULL DEFAULT 0,
    TotalSales numeric(12, 2) NOT NULL DEFAULT 0
);

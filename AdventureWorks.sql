-- Seed for the PostgreSQL stand-in of the AdventureWorks SQL Server database; recreated on every test run.
DROP DATABASE IF EXISTS "AdventureWorks";
CREATE DATABASE "AdventureWorks";
\c "AdventureWorks"
CREATE SCHEMA "Person";
CREATE TABLE "Person"."Address" ("AddressID" integer PRIMARY KEY, "AddressLine1" varchar(60), "City" varchar(30), "PostalCode" varchar(15));
CREATE TABLE "Person"."Contact" ("ContactID" integer PRIMARY KEY, "FirstName" varchar(50), "LastName" varchar(50), "EmailAddress" varchar(50));
INSERT INTO "Person"."Address" VALUES
  (1, '1970 Napa Ct.', 'Bothell', '98011'),
  (2, '9833 Mt. Dias Blv.', 'Seattle', '98104'),
  (3, '7484 Roundtree Drive', 'Redmond', '98052');
INSERT INTO "Person"."Contact" VALUES
  (1, 'Gustavo', 'Achong', 'gustavo0@adventure-works.com'),
  (2, 'Catherine', 'Abel', 'catherine0@adventure-works.com');

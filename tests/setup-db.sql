-- Databases and accounts of the tests and the example, made anew on each run.
-- Client, own-lab and partner-lab databases: a caller hands their connection data to DBModule.
DROP DATABASE IF EXISTS smartrezultate_client;
DROP DATABASE IF EXISTS smartrezultate_own;
DROP DATABASE IF EXISTS smartrezultate_partner;
CREATE DATABASE smartrezultate_client;
CREATE DATABASE smartrezultate_own;
CREATE DATABASE smartrezultate_partner;
CREATE USER IF NOT EXISTS 'smartrezultate'@'localhost' IDENTIFIED BY 'smartrezultate';
GRANT ALL ON smartrezultate_client.* TO 'smartrezultate'@'localhost';
GRANT ALL ON smartrezultate_own.* TO 'smartrezultate'@'localhost';
GRANT ALL ON smartrezultate_partner.* TO 'smartrezultate'@'localhost';
-- Users and web servers: the names and passwords that DBModule holds.
DROP DATABASE IF EXISTS `<USERS_DB_NAME>`;
DROP DATABASE IF EXISTS `<WEB_DB_NAME>`;
CREATE DATABASE `<USERS_DB_NAME>`;
CREATE DATABASE `<WEB_DB_NAME>`;
CREATE USER IF NOT EXISTS '<USERS_DB_USERNAME>'@'localhost' IDENTIFIED BY '<USERS_DB_PASSWORD>';
CREATE USER IF NOT EXISTS '<WEB_DB_USERNAME>'@'localhost' IDENTIFIED BY '<WEB_DB_PASSWORD>';
GRANT ALL ON `<USERS_DB_NAME>`.* TO '<USERS_DB_USERNAME>'@'localhost';
GRANT ALL ON `<WEB_DB_NAME>`.* TO '<WEB_DB_USERNAME>'@'localhost';

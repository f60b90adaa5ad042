const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { spawn } = require('node:child_process');
const { chromium } = require('playwright-core');

const site = 'http://127.0.0.1:8080/stubs/Default.aspx';
const feeds = '/stubs/feeds/news.xml,/stubs/feeds/events.xml';
let host, browser;

before(async () => {
  host = spawn('stubs/host', { detached: true, stdio: 'ignore' });
  for (let i = 0; i < 120 && !(await fetch(site).then(r => r.ok, () => false)); i++)
    await new Promise(r => setTimeout(r, 500));
  browser = await chromium.launch({ executablePath: '/usr/bin/chromium', args: ['--disable-gpu', '--disable-quic',
    '--host-resolver-rules=MAP ajax.googleapis.com 127.0.0.1:8443', '--ignore-certificate-errors'] });
});
after(async () => { await browser?.close(); process.kill(-host.pid); });

async function open(query) {
  const page = await browser.newPage();
  await page.goto(`${site}?${query}`);
  await page.waitForSelector('#LoadingDiv', { state: 'hidden' });
  return page;
}
const tabs = page => page.$$eval('#RSSViewer ul.tabs a', links => links.map(a => a.textContent));

test('the page writes the markup, then the three fields; a postback writes the settings it applies', async () => {
  const html = await (await fetch(`${site}?urls=${feeds}&headers=News,Events&theme=sunny`)).text();
  const order = ['id="LoadingDiv"', 'id="RSSFeedsMain"', 'id="RSSViewer"', 'class="tabs"',
    `id="RSSURLsHidden" name="ctl01$RSSURLsHidden" value="${feeds}"`,
    'id="RSSHeadersHidden" name="ctl01$RSSHeadersHidden" value="News,Events"', 'id="Theme" name="ctl01$Theme" value="sunny"'];
  const at = order.map(s => html.indexOf(s));
  assert.ok(at.every((p, i) => p > (at[i - 1] ?? -1)), html);
  assert.match(await (await fetch(`${site}?headers=News`)).text(), /id="RSSURLsHidden" name="ctl01\$RSSURLsHidden" \/>/);

  const page = await open(`urls=${feeds}`);
  await Promise.all([page.waitForNavigation(), page.evaluate(() => {
    document.forms[0].action = '?urls=/stubs/feeds/events.xml&theme=eggplant';
    document.forms[0].submit();
  })]);
  assert.equal(await page.inputValue('#RSSURLsHidden'), '/stubs/feeds/events.xml');
  assert.equal(await page.inputValue('#Theme'), 'eggplant');
});

test('the feeds show as tabs in the chosen theme', async () => {
  const page = await open(`urls=${feeds}&headers=News,Events&theme=sunny`);
  assert.deepEqual(await tabs(page), ['News', 'Events']);
  assert.match(await page.textContent('#RSSFeed0'), /Office move.*New intranet/s);
  assert.match(await page.textContent('#RSSFeed1'), /Winter party.*Team day/s);
  assert.ok(await page.$('link[href$="/themes/sunny/jquery-ui.css"]'));
  assert.ok(await page.isVisible('#RSSFeedsMain'));
});

test('a feed that fails shows a message; a tab with no name is titled by its URL', async () => {
  const page = await open('urls=/stubs/feeds/news.xml,/stubs/feeds/none.xml,/stubs/feeds/events.xml&headers=News,None');
  assert.deepEqual(await tabs(page), ['News', 'None', '/stubs/feeds/events.xml']);
  assert.match(await page.textContent('#RSSFeed0'), /Office move/);
  assert.match(await page.textContent('#RSSFeed1'), /could not be loaded/);
  assert.match(await page.textContent('#RSSFeed2'), /Winter party/);
});

test('no URLs give no tab', async () => {
  assert.deepEqual(await tabs(await open('urls=&headers=News')), []);
});
